/*
 * An empty message whose only behaviour is an echo: when one is processed, a new KeepAlive goes
 * back out through RoomServer.Instance. It writes and reads no bytes, so all instances are equal,
 * hash to 0 and compare as 0.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class KeepAlive : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441911;

	public KeepAlive()
	{
	}

	protected override void process()
	{
		// Sends a new instance rather than this one; the reply carries no payload, so the two
		// cannot be told apart on the wire.
		RoomServer.Instance.Send(new KeepAlive());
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
		if (_o1_ is KeepAlive)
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

	public int CompareTo(KeepAlive _o_)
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
			return new KeepAlive();
		}
	}

}
}
}
}
