using System;
using System.Text;
using com.syvanex.io;
using xio;


namespace com.syvanex.user{
/// <summary>
/// This notice carries no payload. Its type id alone is the signal.
/// </summary>
public class ScFirstShopping : Protocol
{
	public const int PROTOCOL_TYPE = 1114114;

	public ScFirstShopping()
	{
	}

	/// <summary>
	/// Receiving this message currently triggers no handler.
	/// </summary>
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

	/// <summary>
	/// An empty body, so nothing is written or read and the message is just its type id.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		return _os_;
	}

	/// <summary>
	/// All instances are equal because there are no fields to compare.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;

		if (_o1_ is ScFirstShopping)
		{
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h=0;
		return __h;
	}

	public override String ToString() 
	{
		StringBuilder __sb__=new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScFirstShopping _o_)
	{
		if (_o_ == this) return 0;
		int c = 0;
		return c;
	}

	public class Factory : IFactory
	{
		public Factory() {}
		public Protocol Create()
		{
			return new ScFirstShopping();
		}
	}
} }
