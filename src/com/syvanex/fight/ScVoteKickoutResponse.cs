/*
 * Wraps one int, response, under type 1245259 and forwards each received instance to
 * VoteManager.Response. The nested Factory supplies the empty instance that unmarshal fills.
 */
namespace com.syvanex.fight
{
public class ScVoteKickoutResponse : xio.Protocol
{
    public const int PROTOCOL_TYPE = 1245259;

	public int response;

	public ScVoteKickoutResponse()
	{

	}

    public ScVoteKickoutResponse(int _response_)
    {
        response = _response_;
    }




	protected override void process()
	{
        // Decoding ends here; whatever the response value means is decided in VoteManager.
        VoteManager.Response(this);
    }

    public override int getType()
    {
        return 1245259;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        _os_.marshal(response);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        response = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScVoteKickoutResponse)
		{
		    ScVoteKickoutResponse _o_ = (ScVoteKickoutResponse)_o1_;
            if (response != _o_.response) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        // With a single field the hash is just response itself, so equal messages always hash
        // alike.
        _h_ += response;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// A response of 1 prints as (1,) because each field is followed by a comma.
		_sb_.Append(response).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScVoteKickoutResponse _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
        // Plain difference, so 5 against 2 yields 3 and equal values yield 0.
        _c_ = response - _o_.response;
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
			return new ScVoteKickoutResponse();
		}
	}
}
}
