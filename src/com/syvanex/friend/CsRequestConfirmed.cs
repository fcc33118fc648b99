/*
 * Carries one int, targetid, under type 917520, encoded as that single value; process is empty, so
 * a received instance is decoded but not acted on here.
 */
namespace com.syvanex.friend
{
public class CsRequestConfirmed : xio.Protocol
{
    public const int PROTOCOL_TYPE = 917520;

	public int targetid;

	public CsRequestConfirmed()
	{

	}

    public CsRequestConfirmed(int _targetid_)
    {
        targetid = _targetid_;
    }




	protected override void process()
	{
	}

    public override int getType()
    {
        // This is the same value as PROTOCOL_TYPE, repeated as a literal, so both must change
        // together.
        return 917520;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        _os_.marshal(targetid);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        // Overwrites targetid on the instance made by the Factory with the one decoded int.
        targetid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsRequestConfirmed)
		{
		    CsRequestConfirmed _o_ = (CsRequestConfirmed)_o1_;
            if (targetid != _o_.targetid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        // The hash equals targetid, since the sum starts at 0 and has one field.
        _h_ += targetid;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(targetid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsRequestConfirmed _o_)
	{
		// Comparing an instance with itself returns 0 before any subtraction.
		if (_o_ == this) return 0;
		int _c_ = 0;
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
			return new CsRequestConfirmed();
		}
	}
}
}
