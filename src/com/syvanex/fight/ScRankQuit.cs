/*
 * Message type 1245228, carrying one role id and dispatched to RankManager.Response. Its whole
 * wire form is that single int.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankQuit : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245228;

	public int roleid;

	public  ScRankQuit()
	{
	}

	public  ScRankQuit(int _roleid_)
	{
		roleid = _roleid_;
	}

	protected override void process()
	{
		RankManager.Response(this);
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
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		// The default constructor leaves roleid at 0 until this reads it.
		roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankQuit) {
			ScRankQuit _o_ = (ScRankQuit)_o1_;
			if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		// The hash is just the role id.
		__h__ += roleid;
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		// Role id 42 prints as "(42,)".
		__sb__.Append(roleid).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScRankQuit _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Returns the plain difference of the two ids, so 10 against 4 gives 6.
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRankQuit();
		}
	}
}
}
