/*
 * Returns the result of a kick-out request for a room as two ints, roomid and result, under type
 * 1245256, and passes each received instance to VoteManager.Response. The nested Factory builds an
 * empty instance that unmarshal fills with roomid then result, the order marshal writes them in.
 */
namespace com.syvanex.fight
{
public class ScVoteKickoutRes : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245256;
    /// <summary>
    /// Named error codes 1 to 5 that result may carry; the class itself never reads them.
    /// </summary>
    public const int ERROR_ALREADY = 1;
    public const int ERROR_NOROLE = 2;
    public const int ERROR_NOTMEMBER = 3;
    public const int ERROR_PROGRESS = 4;
    public const int ERROR_USED = 5;

	public int roomid;
	public int result;

	public ScVoteKickoutRes()
	{

	}

    public ScVoteKickoutRes(int _roomid_, int _result_)
    {
        roomid = _roomid_;
        result = _result_;
    }




	protected override void process()
	{
        VoteManager.Response(this);
    }

    public override int getType()
    {
        return 1245256;
    }

    public bool _validator_()
    {
        // There is no check on roomid or result, so any decoded pair is accepted.
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        _os_.marshal(roomid);
        _os_.marshal(result);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        roomid = _os_.unmarshal_int();
        result = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScVoteKickoutRes)
		{
		    ScVoteKickoutRes _o_ = (ScVoteKickoutRes)_o1_;
            if (roomid != _o_.roomid) return false;
            if (result != _o_.result) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        _h_ += roomid;
        _h_ += result;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append(result).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScVoteKickoutRes _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
        // A different roomid decides the order, and result is compared only within the same room;
        // for example, roomid 4 against 9 returns -5.
        _c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
        _c_ = result - _o_.result;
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
			return new ScVoteKickoutRes();
		}
	}
}
}
