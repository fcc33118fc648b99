/*
 * Carries one int, bornidx, as its whole payload, written by marshal and read by unmarshal as a
 * plain int. Equality, hashing and ordering depend on bornidx alone: GetHashCode returns it
 * unchanged and CompareTo returns the difference, so 2 against 5 gives -3. Every instance passes
 * _validator_, and process does nothing on receipt.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsTick : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441959;

	public int bornidx;

	/// <summary>
	/// Leaves bornidx at 0 until unmarshal or the other constructor sets it.
	/// </summary>
	public CsTick()
	{
	}

	public CsTick(int _bornidx_)
	{
		bornidx = _bornidx_;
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
		_os_.marshal(bornidx);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		bornidx = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsTick)
		{
			CsTick _o_ = (CsTick) _o1_;
			if (bornidx != _o_.bornidx) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += bornidx;
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(bornidx).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(CsTick _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		__v__ = bornidx - _o_.bornidx;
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
			return new CsTick();
		}
	}

}
}
}
}
