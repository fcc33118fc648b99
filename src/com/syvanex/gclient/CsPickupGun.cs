/*
 * Carries a role id, a drop id and a Vec3 position. The wire layout is roleid, dropid, then pos,
 * written by marshal and read back in the same order by unmarshal. unmarshal decodes into the Vec3
 * set up by the parameterless constructor. Equals, GetHashCode and CompareTo all use the three
 * fields, so equal messages hash alike and compare as 0.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsPickupGun : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441947;

	public int roleid;
	public int dropid;
	public Vec3 pos;

	public CsPickupGun()
	{
		pos = new Vec3();
	}

	/// <summary>
	/// pos is held by reference and must be non-null for marshal, _validator_ and the comparison
	/// methods.
	/// </summary>
	public CsPickupGun(int _roleid_, int _dropid_, Vec3 _pos_)
	{
		roleid = _roleid_;
		dropid = _dropid_;
		this.pos = _pos_;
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
		if (!pos._validator_()) return false;
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(dropid);
		_os_.marshal(pos);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		dropid = _os_.unmarshal_int();
		pos.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsPickupGun)
		{
			CsPickupGun _o_ = (CsPickupGun) _o1_;
			if (roleid != _o_.roleid) return false;
			if (dropid != _o_.dropid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Plain sum of the fields; roleid 7 with dropid 3 contributes 10 before pos's hash is
		// added, so swapping the two ids gives the same hash though Equals reports them unequal.
		int __h__ = 0;
		__h__ += roleid;
		__h__ += dropid;
		__h__ += pos.GetHashCode();
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append(dropid).Append(",");
		__sb__.Append(pos).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// Orders by roleid, then dropid, then pos, stopping at the first nonzero difference.
	/// </summary>
	public int CompareTo(CsPickupGun _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		__v__ = roleid - _o_.roleid;
		if (0 != __v__) return __v__;
		__v__ = dropid - _o_.dropid;
		if (0 != __v__) return __v__;
		__v__ = pos.CompareTo(_o_.pos);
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
			return new CsPickupGun();
		}
	}

}
}
}
}
