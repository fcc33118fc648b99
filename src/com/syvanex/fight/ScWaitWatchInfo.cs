/*
 * Carries four ints, roomid, waitnum, position and priornum, under type 1245262, and forwards each
 * received instance to FightManager.Response. The four values are written and read in declaration
 * order with nothing between them, so marshal and unmarshal must stay in step. The nested Factory
 * provides the empty instance that unmarshal populates.
 */
namespace com.syvanex.fight
{
public class ScWaitWatchInfo : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245262;

	public int roomid;
	public int waitnum;
	public int position;
	public int priornum;

	public ScWaitWatchInfo()
	{

	}

    /// <summary>
    /// The parameters are taken in the same order as marshal writes the fields.
    /// </summary>
    public ScWaitWatchInfo(int _roomid_, int _waitnum_, int _position_, int _priornum_)
    {
        roomid = _roomid_;
        waitnum = _waitnum_;
        position = _position_;
        priornum = _priornum_;
    }




	protected override void process()
	{
    	// Unlike the vote messages, this one is routed to FightManager.
    	FightManager.Response(this);
	}

    public override int getType()
    {
        return 1245262;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        _os_.marshal(roomid);
        _os_.marshal(waitnum);
        _os_.marshal(position);
        _os_.marshal(priornum);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        // Reads roomid, waitnum, position and priornum in that order; any mismatch with marshal
        // shifts every later value.
        roomid = _os_.unmarshal_int();
        waitnum = _os_.unmarshal_int();
        position = _os_.unmarshal_int();
        priornum = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScWaitWatchInfo)
		{
		    ScWaitWatchInfo _o_ = (ScWaitWatchInfo)_o1_;
            if (roomid != _o_.roomid) return false;
            if (waitnum != _o_.waitnum) return false;
            if (position != _o_.position) return false;
            if (priornum != _o_.priornum) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Starts from 0 and adds each field, so roomid 10, waitnum 5, position 2 and priornum 1
		// give 18.
		int _h_ = 0;
        _h_ += roomid;
        _h_ += waitnum;
        _h_ += position;
        _h_ += priornum;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append(waitnum).Append(",");
		_sb_.Append(position).Append(",");
		_sb_.Append(priornum).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScWaitWatchInfo _o_)
	{
		// Comparing an instance with itself returns 0 without reading fields; otherwise the first
		// unequal field, in declaration order, decides.
		if (_o_ == this) return 0;
		int _c_ = 0;
        _c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
        _c_ = waitnum - _o_.waitnum;
		if (0 != _c_) return _c_;
        _c_ = position - _o_.position;
		if (0 != _c_) return _c_;
        _c_ = priornum - _o_.priornum;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
        public Factory()
        {
        }
		public xio.Protocol Create()
		{
			return new ScWaitWatchInfo();
		}
	}
}
}
