/*
 * Message type 1245223, carrying a return code and an invitee id, dispatched to
 * RankManager.Response. The two ints go onto the stream retcode first, then inviteeid, and
 * unmarshal reads them in that order.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankInviteResp : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245223;

	public int retcode;
	public int inviteeid;

	public  ScRankInviteResp()
	{
	}

	public  ScRankInviteResp(int _retcode_, int _inviteeid_)
	{
		retcode = _retcode_;
		inviteeid = _inviteeid_;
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
		_os_.marshal(retcode);
		_os_.marshal(inviteeid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		retcode = _os_.unmarshal_int();
		inviteeid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankInviteResp) {
			ScRankInviteResp _o_ = (ScRankInviteResp)_o1_;
			if (retcode != _o_.retcode) return false;
			if (inviteeid != _o_.inviteeid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		// The hash is the sum of both fields, so retcode 1 with inviteeid 7 hashes to 8, the same
		// as 7 with 1.
		__h__ += retcode;
		__h__ += inviteeid;
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(retcode).Append(",");
		// These values print as "(1,7,)", with each value followed by a comma.
		__sb__.Append(inviteeid).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScRankInviteResp _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Orders by retcode and uses inviteeid only when the codes match. For example, (1, 7)
		// against (1, 3) returns 4.
		_c_ = retcode - _o_.retcode;
		if (0 != _c_) return _c_;
		_c_ = inviteeid - _o_.inviteeid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRankInviteResp();
		}
	}
}
}
