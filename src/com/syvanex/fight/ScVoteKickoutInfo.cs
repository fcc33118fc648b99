/*
 * Describes a kick-out vote with five ints, voteid, kickid, reason, neednum and remaintime, under
 * type 1245257, and forwards each received instance to VoteManager.Response. The five fields
 * travel in declaration order: marshal writes them and unmarshal reads them back in that exact
 * sequence. Adding or moving a field therefore changes the layout for both ends.
 */
namespace com.syvanex.fight
{
public class ScVoteKickoutInfo : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245257;

	public int voteid;
	public int kickid;
	public int reason;
	public int neednum;
	public int remaintime;

	public ScVoteKickoutInfo()
	{

	}

    /// <summary>
    /// The argument order matches the field order used in marshal and unmarshal.
    /// </summary>
    public ScVoteKickoutInfo(int _voteid_, int _kickid_, int _reason_, int _neednum_, int _remaintime_)
    {
        voteid = _voteid_;
        kickid = _kickid_;
        reason = _reason_;
        neednum = _neednum_;
        remaintime = _remaintime_;
    }




	protected override void process()
	{
        VoteManager.Response(this);
    }

    public override int getType()
    {
        return 1245257;
    }

    /// <summary>
    /// Always accepts; no field gets a range check.
    /// </summary>
    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        // Any change here must be mirrored in unmarshal, which matches values to fields by
        // position alone.
        _os_.marshal(voteid);
        _os_.marshal(kickid);
        _os_.marshal(reason);
        _os_.marshal(neednum);
        _os_.marshal(remaintime);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        voteid = _os_.unmarshal_int();
        kickid = _os_.unmarshal_int();
        reason = _os_.unmarshal_int();
        neednum = _os_.unmarshal_int();
        remaintime = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScVoteKickoutInfo)
		{
		    ScVoteKickoutInfo _o_ = (ScVoteKickoutInfo)_o1_;
            if (voteid != _o_.voteid) return false;
            if (kickid != _o_.kickid) return false;
            if (reason != _o_.reason) return false;
            if (neednum != _o_.neednum) return false;
            if (remaintime != _o_.remaintime) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        _h_ += voteid;
        _h_ += kickid;
        _h_ += reason;
        _h_ += neednum;
        // Sum of all five fields; for instance voteid 1, kickid 2, reason 0, neednum 3 and
        // remaintime 30 give 36.
        _h_ += remaintime;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(voteid).Append(",");
		_sb_.Append(kickid).Append(",");
		_sb_.Append(reason).Append(",");
		_sb_.Append(neednum).Append(",");
		_sb_.Append(remaintime).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScVoteKickoutInfo _o_)
	{
		// Compares field by field in declaration order, so voteid dominates and remaintime decides
		// only when all earlier fields tie.
		if (_o_ == this) return 0;
		int _c_ = 0;
        _c_ = voteid - _o_.voteid;
		if (0 != _c_) return _c_;
        _c_ = kickid - _o_.kickid;
		if (0 != _c_) return _c_;
        _c_ = reason - _o_.reason;
		if (0 != _c_) return _c_;
        _c_ = neednum - _o_.neednum;
		if (0 != _c_) return _c_;
        _c_ = remaintime - _o_.remaintime;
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
			return new ScVoteKickoutInfo();
		}
	}
}
}
