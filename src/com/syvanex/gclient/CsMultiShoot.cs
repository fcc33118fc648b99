/*
 * Sends a role id together with a list of ShootHit records. marshal writes roleid, then the list
 * count as a compact unsigned value, then each ShootHit; unmarshal reads them back in that order.
 * It builds each entry as a fresh ShootHit before appending it. _validator_ passes only when every
 * ShootHit's own validator passes, so an empty list is valid.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsMultiShoot : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441899;

	public int roleid;
	public System.Collections.Generic.List<ShootHit> shoots;

	public CsMultiShoot()
	{
		shoots = new System.Collections.Generic.List<ShootHit>();
	}

	/// <summary>
	/// Keeps the given list by reference; it must not be null, since marshal, _validator_ and
	/// GetHashCode all enumerate it.
	/// </summary>
	public CsMultiShoot(int _roleid_, System.Collections.Generic.List<ShootHit> _shoots_)
	{
		roleid = _roleid_;
		this.shoots = _shoots_;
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
		foreach (ShootHit _v_ in shoots)
		{
			if (!_v_._validator_()) return false;
		}
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.compact_uint32(shoots.Count);
		foreach (ShootHit _v_ in shoots)
		{
			_os_.marshal(_v_);
		}
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		for (int size = _os_.uncompact_uint32(); size > 0; --size)
		{
			ShootHit _v_ = new ShootHit();
			_v_.unmarshal(_os_);
			shoots.Add(_v_);
		}
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsMultiShoot)
		{
			CsMultiShoot _o_ = (CsMultiShoot) _o1_;
			if (roleid != _o_.roleid) return false;
			// SequenceEqual compares element by element in order, so the same hits in a different
			// order make the messages unequal.
			if (!System.Linq.Enumerable.SequenceEqual(shoots, _o_.shoots)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		// Adds each hit's hash to roleid; equal messages have equal roleid and the same hits, so
		// they give the same sum.
		foreach (ShootHit _v_ in shoots) __h__ += _v_.GetHashCode();
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append(shoots).Append(",");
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
			return new CsMultiShoot();
		}
	}

}
}
}
}
