/*
 * Carries a single int, opertype, as its whole wire payload. Equality, hashing and ordering all
 * depend on opertype alone: the hash is the value itself and CompareTo returns the difference.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsSight : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1442023;
	/// <summary>
	/// Named values 0 and 1; opertype is marshalled as any int, and nothing here rejects other
	/// values.
	/// </summary>
	public const int CLOSE = 0;
	public const int OPEND = 1;

	public int opertype;

	public CsSight()
	{
	}

	public CsSight(int _opertype_)
	{
		opertype = _opertype_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(opertype);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		opertype = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsSight)
		{
			CsSight _o_ = (CsSight) _o1_;
			if (opertype != _o_.opertype) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += opertype;
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(opertype).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// Difference of the two values, so OPEND against CLOSE gives 1.
	/// </summary>
	public int CompareTo(CsSight _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		__v__ = opertype - _o_.opertype;
		if (0 != __v__) return __v__;
		return __v__;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsSight();
		}
	}

}
}
}
}
