/*
 * Carries a list of ints as a network message. marshal writes the element count as a compact
 * unsigned value and then each int. unmarshal reads the same layout back and appends each int to
 * data. Decoding goes through Factory.Create, whose parameterless constructor supplies the empty
 * list that unmarshal fills.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsMonsterCheck : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1442009;

	public System.Collections.Generic.List<int> data;

	public CsMonsterCheck()
	{
		data = new System.Collections.Generic.List<int>();
	}

	/// <summary>
	/// Stores the caller's list itself, not a copy, so later changes to it show up in what is
	/// marshalled; a null list makes marshal throw on data.Count.
	/// </summary>
	public CsMonsterCheck(System.Collections.Generic.List<int> _data_)
	{
		this.data = _data_;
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
		_os_.compact_uint32(data.Count);
		foreach (int _v_ in data)
		{
			_os_.marshal(_v_);
		}
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		// Appends rather than replaces, so an instance that already holds entries ends up with the
		// old ones plus the decoded ones.
		for (int size = _os_.uncompact_uint32(); size > 0; --size)
		{
			int _v_ = _os_.unmarshal_int();
			data.Add(_v_);
		}
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsMonsterCheck)
		{
			CsMonsterCheck _o_ = (CsMonsterCheck) _o1_;
			if (!data.Equals(_o_.data)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += data.GetHashCode();
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(data).Append(",");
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
			return new CsMonsterCheck();
		}
	}

}
}
}
}
