/*
 * Carries one int, reliveid, marshalled and unmarshalled as a plain int. Two messages are equal
 * exactly when their reliveid values match. GetHashCode returns reliveid itself, so equal messages
 * hash alike. CompareTo returns the difference of the two ids, e.g. 10 against 4 gives 6.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsReliveOthers : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441979;

	public int reliveid;

	/// <summary>
	/// Leaves reliveid at 0 until unmarshal or the other constructor sets it.
	/// </summary>
	public CsReliveOthers()
	{
	}

	public CsReliveOthers(int _reliveid_)
	{
		reliveid = _reliveid_;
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
		_os_.marshal(reliveid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		reliveid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsReliveOthers)
		{
			CsReliveOthers _o_ = (CsReliveOthers) _o1_;
			if (reliveid != _o_.reliveid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += reliveid;
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(reliveid).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(CsReliveOthers _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		__v__ = reliveid - _o_.reliveid;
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
			return new CsReliveOthers();
		}
	}

}
}
}
}
