/*
 * Message type 1245221, carrying an inviter id, a rank type and a nested BasicInfo, passed to
 * RankManager.Response when processed. The nested info is written and read inside this message's
 * stream, right after the two ints. Its own marshalling therefore decides the rest of the byte
 * layout.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankInvite : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245221;

	public int inviterid;
	public int ranktype;
	public com.syvanex.friend.BasicInfo inviterinfo;

	public  ScRankInvite()
	{
		// Allocated here because unmarshal fills the nested info in place instead of creating a
		// new one.
		inviterinfo = new com.syvanex.friend.BasicInfo();
	}

	public  ScRankInvite(int _inviterid_, int _ranktype_, com.syvanex.friend.BasicInfo _inviterinfo_)
	{
		inviterid = _inviterid_;
		ranktype = _ranktype_;
		inviterinfo = _inviterinfo_;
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
		// Validity depends only on the nested info; the two ints are not checked.
		if (!inviterinfo._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(inviterid);
		_os_.marshal(ranktype);
		_os_.marshal(inviterinfo);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		inviterid = _os_.unmarshal_int();
		ranktype = _os_.unmarshal_int();
		// Reads into the existing object, so the instance must already hold a BasicInfo before
		// this call.
		inviterinfo.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankInvite) {
			ScRankInvite _o_ = (ScRankInvite)_o1_;
			if (inviterid != _o_.inviterid) return false;
			if (ranktype != _o_.ranktype) return false;
			if (!inviterinfo.Equals(_o_.inviterinfo)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += inviterid;
		__h__ += ranktype;
		// The hash is the sum of both ints and the nested info's own hash.
		__h__ += inviterinfo.GetHashCode();
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(inviterid).Append(",");
		__sb__.Append(ranktype).Append(",");
		__sb__.Append(inviterinfo).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRankInvite();
		}
	}
}
}
