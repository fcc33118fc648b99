/*
 * Carries one role id as a plain int; marshal writes it and unmarshal reads it back. Equality,
 * hashing and ordering rest on roleid alone: GetHashCode returns it unchanged and CompareTo
 * returns the difference, so roleid 3 against 8 gives -5. Every instance passes _validator_, and
 * process does nothing when one arrives.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsTaunt : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1442020;

	public int roleid;

	/// <summary>
	/// Leaves roleid at 0 until unmarshal or the other constructor sets it.
	/// </summary>
	public CsTaunt()
	{
	}

	public CsTaunt(int _roleid_)
	{
		roleid = _roleid_;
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
		_os_.marshal(roleid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsTaunt)
		{
			CsTaunt _o_ = (CsTaunt) _o1_;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(CsTaunt _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		__v__ = roleid - _o_.roleid;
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
			return new CsTaunt();
		}
	}

}
}
}
}
