/*
 * Delivers the final outcome of a kick-out vote as two ints, kickid and result, under type
 * 1245261, and hands each received instance to VoteManager.Response. marshal writes kickid then
 * result, and unmarshal reads them back in the same order into an instance the nested Factory
 * creates empty.
 */
namespace com.syvanex.fight
{
public class ScVoteKickoutFinal : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245261;
    /// <summary>
    /// Named result codes 1 to 5; nothing in this class checks that result holds one of them.
    /// </summary>
    public const int RES_KICK = 1;
    public const int RES_FAIL = 2;
    public const int RES_MEMBER = 3;
    public const int RES_QUIT = 4;
    public const int RES_TIMEOUT = 5;

	public int kickid;
	public int result;

	public ScVoteKickoutFinal()
	{

	}

    public ScVoteKickoutFinal(int _kickid_, int _result_)
    {
        kickid = _kickid_;
        result = _result_;
    }




	protected override void process()
	{
        // All handling lives in VoteManager; this class only decodes and forwards itself.
        VoteManager.Response(this);
    }

    public override int getType()
    {
        return 1245261;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        _os_.marshal(kickid);
        _os_.marshal(result);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        kickid = _os_.unmarshal_int();
        result = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		// The same reference is equal at once; null or any other type fails the is test and
		// returns false.
		if (_o1_ == this) return true;
		if (_o1_ is ScVoteKickoutFinal)
		{
		    ScVoteKickoutFinal _o_ = (ScVoteKickoutFinal)_o1_;
            if (kickid != _o_.kickid) return false;
            if (result != _o_.result) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        _h_ += kickid;
        _h_ += result;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(kickid).Append(",");
		// Every field is followed by a comma, so kickid 7 and result 1 print as (7,1,).
		_sb_.Append(result).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScVoteKickoutFinal _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
        _c_ = kickid - _o_.kickid;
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
			return new ScVoteKickoutFinal();
		}
	}
}
}
