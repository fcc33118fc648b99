/*
 * Carries a skill id and a destination Vec3. marshal writes skillid then dest, and unmarshal reads
 * them in that order, decoding dest into the Vec3 that the parameterless constructor provides.
 * Validity rests only on dest._validator_.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsTelesport : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441984;

	public int skillid;
	public Vec3 dest;

	public CsTelesport()
	{
		dest = new Vec3();
	}

	/// <summary>
	/// dest is kept by reference; null would make marshal, _validator_ and the comparison methods
	/// throw.
	/// </summary>
	public CsTelesport(int _skillid_, Vec3 _dest_)
	{
		skillid = _skillid_;
		this.dest = _dest_;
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
		if (!dest._validator_()) return false;
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(skillid);
		_os_.marshal(dest);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		skillid = _os_.unmarshal_int();
		dest.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsTelesport)
		{
			CsTelesport _o_ = (CsTelesport) _o1_;
			if (skillid != _o_.skillid) return false;
			if (!dest.Equals(_o_.dest)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += skillid;
		__h__ += dest.GetHashCode();
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(skillid).Append(",");
		__sb__.Append(dest).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// skillid decides first, e.g. 12 against 10 gives 2; dest is compared only when the ids match.
	/// </summary>
	public int CompareTo(CsTelesport _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		__v__ = skillid - _o_.skillid;
		if (0 != __v__) return __v__;
		__v__ = dest.CompareTo(_o_.dest);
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
			return new CsTelesport();
		}
	}

}
}
}
}
