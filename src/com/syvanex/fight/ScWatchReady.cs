/*
 * Carries a room id and a ready value as two ints under type 1245253, and passes each received
 * instance to FightManager.Response. marshal writes roomid then ready, and unmarshal reads them
 * back in that order.
 */
namespace com.syvanex.fight
{
public class ScWatchReady : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245253;

	public int roomid;
	public int ready;

	public ScWatchReady()
	{

	}

    /// <summary>
    /// Stores both values as given; ready is an int, so any value is accepted, not only 0 or 1.
    /// </summary>
    public ScWatchReady(int _roomid_, int _ready_)
    {
        roomid = _roomid_;
        ready = _ready_;
    }




	protected override void process()
	{
        FightManager.Response(this);
    }

    public override int getType()
    {
        return 1245253;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        _os_.marshal(roomid);
        _os_.marshal(ready);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        // The fields are overwritten in place, so an instance made by the Factory ends up holding
        // exactly the decoded pair.
        roomid = _os_.unmarshal_int();
        ready = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScWatchReady)
		{
		    ScWatchReady _o_ = (ScWatchReady)_o1_;
            if (roomid != _o_.roomid) return false;
            if (ready != _o_.ready) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        _h_ += roomid;
        _h_ += ready;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		// Room 12 with ready 1 prints as (12,1,).
		_sb_.Append(ready).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScWatchReady _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
        // roomid is compared first; ready matters only between messages for the same room.
        _c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
        _c_ = ready - _o_.ready;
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
			return new ScWatchReady();
		}
	}
}
}
