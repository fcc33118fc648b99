/*
 * Carries a skill id, a Vec3 for the shocker and a map from int keys to Vec3 positions. marshal
 * writes skillid, shockerpos, the map's count as a compact unsigned value and then each key
 * followed by its Vec3. unmarshal reads that layout back into the instances made by the
 * parameterless constructor. Map equality ignores entry order, and the hash uses only the entry
 * count, which keeps it consistent with that equality.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsShockWave : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441986;

	public int skillid;
	public Vec3 shockerpos;
	public System.Collections.Generic.Dictionary<int, Vec3> roles;

	public CsShockWave()
	{
		shockerpos = new Vec3();
		roles = new System.Collections.Generic.Dictionary<int, Vec3>();
	}

	public CsShockWave(int _skillid_, Vec3 _shockerpos_, System.Collections.Generic.Dictionary<int, Vec3> _roles_)
	{
		skillid = _skillid_;
		shockerpos = _shockerpos_;
		this.roles = _roles_;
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
		if (!shockerpos._validator_()) return false;
		// Every value in roles must pass its own validator; keys are not checked.
		foreach (System.Collections.Generic.KeyValuePair<int, Vec3> _e_ in roles)
		{
			if (!_e_.Value._validator_()) return false;
		}
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(skillid);
		_os_.marshal(shockerpos);
		_os_.compact_uint32(roles.Count);
		// Entries go out in the dictionary's enumeration order; the receiver rebuilds a
		// dictionary, so that order carries no meaning.
		foreach (System.Collections.Generic.KeyValuePair<int, Vec3> _e_ in roles)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		skillid = _os_.unmarshal_int();
		shockerpos.unmarshal(_os_);
		for (int size = _os_.uncompact_uint32(); size > 0; --size)
		{
			int _k_ = _os_.unmarshal_int();
			Vec3 _v_ = new Vec3();
			_v_.unmarshal(_os_);
			// Dictionary.Add throws ArgumentException if the stream repeats a key, and entries
			// already in roles block the same keys.
			roles.Add(_k_, _v_);
		}
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsShockWave)
		{
			CsShockWave _o_ = (CsShockWave) _o1_;
			if (skillid != _o_.skillid) return false;
			if (!shockerpos.Equals(_o_.shockerpos)) return false;
			if (!_rolesEqual_(roles, _o_.roles)) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Requires the same count and, for each key of _a_, a value in _b_ that object.Equals accepts;
	/// with equal counts, no key of _b_ can go unmatched.
	/// </summary>
	private static bool _rolesEqual_(System.Collections.Generic.Dictionary<int, Vec3> _a_, System.Collections.Generic.Dictionary<int, Vec3> _b_)
	{
		if (_a_.Count != _b_.Count) return false;
		foreach (System.Collections.Generic.KeyValuePair<int, Vec3> _e_ in _a_)
		{
			Vec3 _v_;
			if (!_b_.TryGetValue(_e_.Key, out _v_) || !object.Equals(_e_.Value, _v_)) return false;
		}
		return true;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += skillid;
		__h__ += shockerpos.GetHashCode();
		// Counts only the entries, so maps of the same size collide, but equal maps always hash
		// alike.
		__h__ += roles.Count;
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(skillid).Append(",");
		__sb__.Append(shockerpos).Append(",");
		__sb__.Append(roles).Append(",");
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
			return new CsShockWave();
		}
	}

}
}
}
}
