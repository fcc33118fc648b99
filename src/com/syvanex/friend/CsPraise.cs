/*
 * Carries one int, targetid, under type 917517 as its single encoded value; process is empty, so
 * receiving it triggers nothing here.
 */
namespace com.syvanex.friend
{
public class CsPraise : xio.Protocol
{
    public const int PROTOCOL_TYPE = 917517;

	public int targetid;

	public CsPraise()
	{

	}

    public CsPraise(int _targetid_)
    {
        // Sets the only field; the default constructor leaves it at 0 until unmarshal runs.
        targetid = _targetid_;
    }




	protected override void process()
	{
	}

    public override int getType()
    {
        return 917517;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        // targetid is the whole body, matching the single read in unmarshal.
        _os_.marshal(targetid);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        targetid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsPraise)
		{
		    CsPraise _o_ = (CsPraise)_o1_;
            if (targetid != _o_.targetid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        _h_ += targetid;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// A targetid of 42 prints as (42,).
		_sb_.Append(targetid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsPraise _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
        // Difference of the two targetids; for example, 10 against 4 gives 6, and equal ids give
        // 0.
        _c_ = targetid - _o_.targetid;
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
			return new CsPraise();
		}
	}
}
}
