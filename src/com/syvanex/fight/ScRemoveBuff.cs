/*
 * Message type 1245275, naming a role id and a buff id, dispatched to FightManager.Response.
 * roleid is written before buffid, and unmarshal reads them back in that order; swapping either
 * side would put each value in the other field.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRemoveBuff : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245275;

	public int roleid;
	public int buffid;

	public  ScRemoveBuff()
	{
	}

	public  ScRemoveBuff(int _roleid_, int _buffid_)
	{
		roleid = _roleid_;
		buffid = _buffid_;
	}

	protected override void process()
	{
		FightManager.Response(this);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(buffid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		buffid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRemoveBuff) {
			ScRemoveBuff _o_ = (ScRemoveBuff)_o1_;
			if (roleid != _o_.roleid) return false;
			if (buffid != _o_.buffid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		// The hash is the sum of both ids: role 3 with buff 8 gives 11, the same as role 8 with
		// buff 3.
		__h__ += buffid;
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		// These values print as "(3,8,)".
		__sb__.Append(buffid).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScRemoveBuff _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Orders by role id and uses the buff id only on a tie. For example, (3,8) against (3,5)
		// returns 3.
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = buffid - _o_.buffid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRemoveBuff();
		}
	}
}
}
