/*
 * Carries running vote counts, acceptnum and rejectnum, under type 1245260, and hands each
 * received instance to VoteManager.Response. marshal writes acceptnum before rejectnum, and
 * unmarshal reads them in that order into an empty instance made by the Factory.
 */
namespace com.syvanex.fight
{
public class ScVoteKickoutSync : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245260;

	public int acceptnum;
	public int rejectnum;

	public ScVoteKickoutSync()
	{

	}

    /// <summary>
    /// Fills both counts directly, with no check that they are non-negative.
    /// </summary>
    public ScVoteKickoutSync(int _acceptnum_, int _rejectnum_)
    {
        acceptnum = _acceptnum_;
        rejectnum = _rejectnum_;
    }




	protected override void process()
	{
        VoteManager.Response(this);
    }

    public override int getType()
    {
        return 1245260;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        // The order must stay acceptnum then rejectnum to match unmarshal, or the two counts would
        // arrive swapped.
        _os_.marshal(acceptnum);
        _os_.marshal(rejectnum);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        acceptnum = _os_.unmarshal_int();
        rejectnum = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScVoteKickoutSync)
		{
		    ScVoteKickoutSync _o_ = (ScVoteKickoutSync)_o1_;
            if (acceptnum != _o_.acceptnum) return false;
            if (rejectnum != _o_.rejectnum) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        // The counts are summed, so 3 accepts and 1 reject hash the same as 1 accept and 3
        // rejects.
        _h_ += acceptnum;
        _h_ += rejectnum;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(acceptnum).Append(",");
		_sb_.Append(rejectnum).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScVoteKickoutSync _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
        // The accept count decides first; rejectnum breaks ties only when acceptnum is equal.
        _c_ = acceptnum - _o_.acceptnum;
		if (0 != _c_) return _c_;
        _c_ = rejectnum - _o_.rejectnum;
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
			return new ScVoteKickoutSync();
		}
	}
}
}
