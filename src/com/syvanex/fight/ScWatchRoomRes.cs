/*
 * Answers a request to watch a room with roomid and retcode, two ints under type 1245250, and
 * forwards each received instance to FightManager.Response. marshal writes roomid then retcode,
 * unmarshal reads them in that order, and the nested Factory supplies the empty instance to read
 * into.
 */
namespace com.syvanex.fight
{
public class ScWatchRoomRes : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245250;
    /// <summary>
    /// Named error codes 1 to 3 for retcode; the class never compares retcode against them.
    /// </summary>
    public const int ERROR_FULL = 1;
    public const int ERROR_NOROOM = 2;
    public const int ERROR_PASSWORD = 3;

	public int roomid;
	public int retcode;

	public ScWatchRoomRes()
	{

	}

    public ScWatchRoomRes(int _roomid_, int _retcode_)
    {
        roomid = _roomid_;
        retcode = _retcode_;
    }




	protected override void process()
	{
        FightManager.Response(this);
    }

    public override int getType()
    {
        return 1245250;
    }

    public bool _validator_()
    {
        // Accepts every decoded instance; retcode is not checked against the named codes.
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        _os_.marshal(roomid);
        _os_.marshal(retcode);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        roomid = _os_.unmarshal_int();
        retcode = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScWatchRoomRes)
		{
		    ScWatchRoomRes _o_ = (ScWatchRoomRes)_o1_;
            if (roomid != _o_.roomid) return false;
            if (retcode != _o_.retcode) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        // roomid 5 with retcode 3 hashes to 8, the same as roomid 8 with retcode 0.
        _h_ += roomid;
        _h_ += retcode;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append(retcode).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScWatchRoomRes _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
        // The difference of the roomids decides first; retcode breaks ties.
        _c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
        _c_ = retcode - _o_.retcode;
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
			return new ScWatchRoomRes();
		}
	}
}
}
