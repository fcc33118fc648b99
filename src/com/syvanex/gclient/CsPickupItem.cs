/*
 * Carries two ints, a role id and a drop id, which marshal writes and unmarshal reads back in that
 * order. The class holds no references, so the parameterless constructor needs no setup and every
 * instance validates.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsPickupItem : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441932;

	public int roleid;
	public int dropid;

	public CsPickupItem()
	{
	}

	public CsPickupItem(int _roleid_, int _dropid_)
	{
		roleid = _roleid_;
		dropid = _dropid_;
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
		_os_.marshal(dropid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		dropid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsPickupItem)
		{
			CsPickupItem _o_ = (CsPickupItem) _o1_;
			if (roleid != _o_.roleid) return false;
			if (dropid != _o_.dropid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sum of both ids, so equal objects hash alike; roleid 2 with dropid 9 and roleid 9 with
	/// dropid 2 both give 11 yet are unequal.
	/// </summary>
	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		__h__ += dropid;
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append(dropid).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// roleid decides first, so 4 against 6 gives -2; only when the role ids match does the dropid
	/// difference become the result.
	/// </summary>
	public int CompareTo(CsPickupItem _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		__v__ = roleid - _o_.roleid;
		if (0 != __v__) return __v__;
		__v__ = dropid - _o_.dropid;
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
			return new CsPickupItem();
		}
	}

}
}
}
}
