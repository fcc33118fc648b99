/*
 * Carries roomid, currnum and maxnum as three ints under type 1245251 and hands each received
 * instance to FightManager.Response. All three are written and read back by position in
 * declaration order. The nested Factory provides the blank instance that unmarshal fills.
 */
namespace com.syvanex.fight
{
public class ScWatchRoomSyncInfo : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245251;

	public int roomid;
	public int currnum;
	public int maxnum;

	public ScWatchRoomSyncInfo()
	{

	}

    /// <summary>
    /// Nothing ties currnum to maxnum; the two values are stored as given.
    /// </summary>
    public ScWatchRoomSyncInfo(int _roomid_, int _currnum_, int _maxnum_)
    {
        roomid = _roomid_;
        currnum = _currnum_;
        maxnum = _maxnum_;
    }




	protected override void process()
	{
        FightManager.Response(this);
    }

    public override int getType()
    {
        return 1245251;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        _os_.marshal(roomid);
        _os_.marshal(currnum);
        _os_.marshal(maxnum);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        // The order must match marshal: roomid, then currnum, then maxnum.
        roomid = _os_.unmarshal_int();
        currnum = _os_.unmarshal_int();
        maxnum = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScWatchRoomSyncInfo)
		{
		    ScWatchRoomSyncInfo _o_ = (ScWatchRoomSyncInfo)_o1_;
            if (roomid != _o_.roomid) return false;
            if (currnum != _o_.currnum) return false;
            if (maxnum != _o_.maxnum) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        // Sum of the three fields; for example, roomid 2, currnum 3 and maxnum 10 give 15.
        _h_ += roomid;
        _h_ += currnum;
        _h_ += maxnum;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append(currnum).Append(",");
		// That example prints as (2,3,10,), since each value is followed by a comma.
		_sb_.Append(maxnum).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScWatchRoomSyncInfo _o_)
	{
		// Fields are compared in declaration order and the first nonzero difference is returned; 0
		// means all three match.
		if (_o_ == this) return 0;
		int _c_ = 0;
        _c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
        _c_ = currnum - _o_.currnum;
		if (0 != _c_) return _c_;
        _c_ = maxnum - _o_.maxnum;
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
			return new ScWatchRoomSyncInfo();
		}
	}
}
}
