/*
 * Sends one shot made of a role id, a single ShootHit and an int specialatktype, marshalled and
 * unmarshalled in that order. The parameterless constructor supplies the ShootHit that unmarshal
 * decodes into, and _validator_ delegates entirely to it.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsShoot : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441897;
	/// <summary>
	/// Named int values 1 and 2; specialatktype is sent as a plain int, and nothing here limits it
	/// to them.
	/// </summary>
	public const int KNIFE_STRIKE = 1;
	public const int BOW_STRIKE = 2;

	public int roleid;
	public ShootHit shoot;
	public int specialatktype;

	public CsShoot()
	{
		shoot = new ShootHit();
	}

	/// <summary>
	/// shoot is kept by reference and must not be null for marshal, _validator_, Equals or
	/// GetHashCode.
	/// </summary>
	public CsShoot(int _roleid_, ShootHit _shoot_, int _specialatktype_)
	{
		roleid = _roleid_;
		shoot = _shoot_;
		specialatktype = _specialatktype_;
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
		if (!shoot._validator_()) return false;
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(shoot);
		_os_.marshal(specialatktype);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		shoot.unmarshal(_os_);
		specialatktype = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsShoot)
		{
			CsShoot _o_ = (CsShoot) _o1_;
			if (roleid != _o_.roleid) return false;
			if (!shoot.Equals(_o_.shoot)) return false;
			if (specialatktype != _o_.specialatktype) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Sum of roleid, the hit's hash and specialatktype; equal messages therefore hash alike.
		int __h__ = 0;
		__h__ += roleid;
		__h__ += shoot.GetHashCode();
		__h__ += specialatktype;
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append(shoot).Append(",");
		__sb__.Append(specialatktype).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsShoot();
		}
	}

}
}
}
}
