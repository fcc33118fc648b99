/*
 * Carries a skill id and a Vec3 position. marshal writes skillid then pos, and unmarshal reads
 * them in the same order, decoding pos into the Vec3 that already exists on the instance. Validity
 * rests wholly on pos._validator_, and CompareTo orders by skillid first and then by pos.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsNuclearExplorePrepare : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441988;

	public int skillid;
	public Vec3 pos;

	/// <summary>
	/// pos must exist before unmarshal runs, because unmarshal calls pos.unmarshal rather than
	/// creating a Vec3.
	/// </summary>
	public CsNuclearExplorePrepare()
	{
		pos = new Vec3();
	}

	public CsNuclearExplorePrepare(int _skillid_, Vec3 _pos_)
	{
		skillid = _skillid_;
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
		_os_.marshal(skillid);
		_os_.marshal(pos);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		skillid = _os_.unmarshal_int();
		pos.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsNuclearExplorePrepare)
		{
			CsNuclearExplorePrepare _o_ = (CsNuclearExplorePrepare) _o1_;
			if (skillid != _o_.skillid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += skillid;
		__h__ += pos.GetHashCode();
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(skillid).Append(",");
		__sb__.Append(pos).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// Returns the first nonzero difference; for example skillid 5 against 3 returns 2 without
	/// looking at pos, and only equal skill ids fall through to pos.CompareTo.
	/// </summary>
	public int CompareTo(CsNuclearExplorePrepare _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		__v__ = skillid - _o_.skillid;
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
			return new CsNuclearExplorePrepare();
		}
	}

}
}
}
}
