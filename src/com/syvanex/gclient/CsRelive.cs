/*
 * A message with no fields: marshal and unmarshal leave the stream untouched, so only the type
 * number from getType tells it apart on the wire. All instances are interchangeable: Equals is
 * true for any CsRelive, GetHashCode always returns 0 and CompareTo always returns 0.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsRelive : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441923;

	public CsRelive()
	{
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
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsRelive)
		{
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(CsRelive _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		return __v__;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsRelive();
		}
	}

}
}
}
}
