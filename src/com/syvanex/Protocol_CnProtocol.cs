/*
 * Defines network message types for user, gateway and recharge traffic, each a subclass of
 * xio.Protocol with a fixed type code that getType returns. Every message has the same shape:
 * public fields, marshal and unmarshal that write and read those fields in one fixed order on an
 * OctetsStream, field-wise Equals and GetHashCode, a ToString that prints lengths rather than
 * contents for strings and byte blobs, and a nested Factory that returns a default instance.
 * Several process overrides hand the decoded message to a manager such as UserManager,
 * TalkManager, RechargeManager or GsServer.Instance, while others do nothing.
 * ServerIDResponse.process stores the parsed server id and then runs a fixed series of follow-up
 * calls.
 */
using System;
using com.syvanex.io;
namespace com.syvanex
{
namespace user
{
/// <summary>
/// Carries a role id plus a nested Property record; on receipt the whole message is handed to
/// UserManager.SynUserInfo.
/// </summary>
public class ScUserInfo : xio.Protocol {
	public const int PROTOCOL_TYPE = 1114117;
	public int roleid;
	public com.syvanex.user.Property property;
	public ScUserInfo() {
		// The default constructor must allocate property, because unmarshal fills the existing
		// Property in place rather than creating a new one, and a Factory-created instance would
		// otherwise have nothing to fill.
		property = new com.syvanex.user.Property();
	}
	public ScUserInfo(int _roleid_, com.syvanex.user.Property _property_) {
		roleid = _roleid_;
		property = _property_;
	}
	/// <summary>
	/// Passes this message itself, not a copy of its fields, so the handler sees roleid and
	/// property exactly as unmarshal left them.
	/// </summary>
	protected override void process() {
		UserManager.SynUserInfo(this);
	}
	public override int getType() {
		return com.syvanex.user.ScUserInfo.PROTOCOL_TYPE;
	}
	/// <summary>
	/// Validity depends only on the nested Property; roleid is not checked, so any int, including
	/// zero or a negative value, passes.
	/// </summary>
	public bool _validator_() {
		if (!property._validator_()) {
			return false;
		}

		return true;
	}
	/// <summary>
	/// Field order on the wire is roleid then property, and unmarshal must read them in the same
	/// order; reordering either side desynchronizes the stream. The cast selects the overload that
	/// writes a nested Marshal object.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal((com.syvanex.io.Marshal)property);
		return _os_;
	}
	/// <summary>
	/// roleid is replaced by the int read from the stream, while property is filled in place by its
	/// own unmarshal, which reads the remaining bytes it owns.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		property.unmarshal(_os_);
		return _os_;
	}
	/// <summary>
	/// Returns false for null or any other type because the is test fails, and otherwise compares
	/// roleid and then property field by field.
	/// </summary>
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.user.ScUserInfo) {
			com.syvanex.user.ScUserInfo _o_ = (com.syvanex.user.ScUserInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!property.Equals(_o_.property)) return false;
			return true;
		}
		return false;
	}
	/// <summary>
	/// The hash is the plain sum of the field hashes, so equal objects hash equally; int addition
	/// wraps on overflow unless the build enables checked arithmetic.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += property.GetHashCode();
		return _h_;
	}
	/// <summary>
	/// Output is wrapped in parentheses with a comma after every field, including the last; roleid
	/// 7 would print as "(7," followed by property's own text and ",)".
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(property).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	/// <summary>
	/// Create returns a default-constructed instance with property already allocated, ready for
	/// unmarshal to fill.
	/// </summary>
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.user.ScUserInfo();
		}
	}
}
}
namespace user
{
/// <summary>
/// A message with no fields: it writes and reads zero bytes, and its process override does nothing.
/// </summary>
public class ScVipExpire : xio.Protocol {
	public const int PROTOCOL_TYPE = 1114118;
	public ScVipExpire() {
	}
	protected override void process() {
	}
	public override int getType() {
		return com.syvanex.user.ScVipExpire.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	/// <summary>
	/// Nothing is written, so the message body is empty and only its type identifies it.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		return _os_;
	}
	/// <summary>
	/// Since there are no fields, any two ScVipExpire instances compare equal.
	/// </summary>
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.user.ScVipExpire) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Always 0, which matches Equals treating every instance as equal.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		return _h_;
	}
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	/// <summary>
	/// Always returns 0 because there are no fields to order by.
	/// </summary>
	public int CompareTo(com.syvanex.user.ScVipExpire _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.user.ScVipExpire();
		}
	}
}
}
namespace user
{
/// <summary>
/// Announces a role's log-in with its name, VIP level and icon; TalkManager.Response receives the
/// whole message.
/// </summary>
public class ScVipLoginBrd : xio.Protocol {
	public const int PROTOCOL_TYPE = 1114160;
	public int roleid;
	public string name;
	public int viplevel;
	public int icon;
	public ScVipLoginBrd() {
		// name starts as an empty string, not null, so Equals, GetHashCode and ToString can call
		// members on a default instance before unmarshal runs.
		name = "";
	}
	public ScVipLoginBrd(int _roleid_, string _name_, int _viplevel_, int _icon_) {
		roleid = _roleid_;
		name = _name_;
		viplevel = _viplevel_;
		icon = _icon_;
	}
	/// <summary>
	/// Only this type's process routes to TalkManager; the rest of the file dispatches to other
	/// managers or does nothing.
	/// </summary>
	protected override void process() {
		TalkManager.Response(this);
	}
	public override int getType() {
		return com.syvanex.user.ScVipLoginBrd.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	/// <summary>
	/// The order is roleid, name, viplevel, icon, and name is encoded as UTF-16; unmarshal must use
	/// the same order and the same encoding name or the text and the following ints will be
	/// misread.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(name, "utf-16");
		_os_.marshal(viplevel);
		_os_.marshal(icon);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		viplevel = _os_.unmarshal_int();
		icon = _os_.unmarshal_int();
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.user.ScVipLoginBrd) {
			com.syvanex.user.ScVipLoginBrd _o_ = (com.syvanex.user.ScVipLoginBrd)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!name.Equals(_o_.name)) return false;
			if (viplevel != _o_.viplevel) return false;
			if (icon != _o_.icon) return false;
			return true;
		}
		return false;
	}
	/// <summary>
	/// A sum of the three ints and the string hash; two messages that differ only by swapping
	/// viplevel and icon values get the same hash, which is allowed because Equals still tells them
	/// apart.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += name.GetHashCode();
		_h_ += viplevel;
		_h_ += icon;
		return _h_;
	}
	/// <summary>
	/// The name is reduced to "T" plus its length; roleid 7, name "Ann", viplevel 2, icon 1 prints
	/// "(7,T3,2,1,)".
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append("T").Append(name.Length).Append(",");
		_sb_.Append(viplevel).Append(",");
		_sb_.Append(icon).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.user.ScVipLoginBrd();
		}
	}
}
}
namespace user
{
/// <summary>
/// Carries a single medal number; its process override does nothing on receipt.
/// </summary>
public class ShowMedal : xio.Protocol {
	public const int PROTOCOL_TYPE = 1114119;
	public int medal;
	public ShowMedal() {
	}
	public ShowMedal(int _medal_) {
		medal = _medal_;
	}
	protected override void process() {
	}
	public override int getType() {
		return com.syvanex.user.ShowMedal.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(medal);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		medal = _os_.unmarshal_int();
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.user.ShowMedal) {
			com.syvanex.user.ShowMedal _o_ = (com.syvanex.user.ShowMedal)_o1_;
			if (medal != _o_.medal) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += medal;
		return _h_;
	}
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(medal).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	/// <summary>
	/// Orders by the sign of the medal difference; medal 5 compared with 3 gives 2, so this
	/// instance sorts after the other, and equal medals give 0.
	/// </summary>
	public int CompareTo(com.syvanex.user.ShowMedal _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = medal - _o_.medal;
		if (0 != _c_) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.user.ShowMedal();
		}
	}
}
}
namespace gnet
{
/// <summary>
/// Handshake challenge holding a nonce, a version and server attributes; GsServer answers it.
/// </summary>
public class Challenge : xio.Protocol {
	public const int PROTOCOL_TYPE = 101;
	public com.syvanex.io.Octets nonce;
	public int version;
	public global::gnet.ServerAttr serverattr;
	/// <summary>
	/// serverattr is allocated here because unmarshal fills it in place; nonce is allocated so a
	/// default instance has an empty byte blob before any read.
	/// </summary>
	public Challenge() {
		nonce = new com.syvanex.io.Octets();
		serverattr = new global::gnet.ServerAttr();
	}
	public Challenge(com.syvanex.io.Octets _nonce_, int _version_, global::gnet.ServerAttr _serverattr_) {
		nonce = _nonce_;
		version = _version_;
		serverattr = _serverattr_;
	}
	protected override void process() {
		GsServer.Instance.HandleChallenge(this);
	}
	public override int getType() {
		return com.syvanex.gnet.Challenge.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		if (!serverattr._validator_()) {
			return false;
		}

		return true;
	}
	/// <summary>
	/// Writes nonce, version, then serverattr; the cast picks the Marshal overload so the nested
	/// attributes are written with their own layout.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(nonce);
		_os_.marshal(version);
		_os_.marshal((com.syvanex.io.Marshal)serverattr);
		return _os_;
	}
	/// <summary>
	/// nonce and version are replaced with values read from the stream, but serverattr is filled in
	/// place, so the object allocated by the constructor is kept.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		nonce = _os_.unmarshal_Octets();
		version = _os_.unmarshal_int();
		serverattr.unmarshal(_os_);
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.gnet.Challenge) {
			com.syvanex.gnet.Challenge _o_ = (com.syvanex.gnet.Challenge)_o1_;
			if (!nonce.Equals(_o_.nonce)) return false;
			if (version != _o_.version) return false;
			if (!serverattr.Equals(_o_.serverattr)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += nonce.GetHashCode();
		_h_ += version;
		_h_ += serverattr.GetHashCode();
		return _h_;
	}
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// Byte blobs print as "B" plus their size; a 16-byte nonce, version 3 and the attribute
		// text would print as "(B16,3," followed by serverattr and ",)".
		_sb_.Append("B").Append(nonce.size()).Append(",");
		_sb_.Append(version).Append(",");
		_sb_.Append(serverattr).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.gnet.Challenge();
		}
	}
}
}
namespace gnet
{
/// <summary>
/// Error reply: a numeric code plus raw info bytes; GsServer fails the log-in with the code.
/// </summary>
public class ErrorInfo : xio.Protocol {
	public const int PROTOCOL_TYPE = 102;
	public int errcode;
	public com.syvanex.io.Octets info;
	public ErrorInfo() {
		info = new com.syvanex.io.Octets();
	}
	public ErrorInfo(int _errcode_, com.syvanex.io.Octets _info_) {
		errcode = _errcode_;
		info = _info_;
	}
	protected override void process() {
		GsServer.Instance.HandleErrorInfo(this);
	}
	public override int getType() {
		return com.syvanex.gnet.ErrorInfo.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(errcode);
		_os_.marshal(info);
		return _os_;
	}
	/// <summary>
	/// errcode comes first on the wire, then the info bytes, matching marshal.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		errcode = _os_.unmarshal_int();
		info = _os_.unmarshal_Octets();
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.gnet.ErrorInfo) {
			com.syvanex.gnet.ErrorInfo _o_ = (com.syvanex.gnet.ErrorInfo)_o1_;
			if (errcode != _o_.errcode) return false;
			if (!info.Equals(_o_.info)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += errcode;
		_h_ += info.GetHashCode();
		return _h_;
	}
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(errcode).Append(",");
		// Only the size of info is printed; errcode 5 with 12 info bytes prints "(5,B12,)".
		_sb_.Append("B").Append(info.size()).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.gnet.ErrorInfo();
		}
	}
}
}
namespace gnet
{
/// <summary>
/// Carries a single code; its process override does nothing, so receiving one has no effect here
/// beyond decoding.
/// </summary>
public class KeepAlive : xio.Protocol {
	public const int PROTOCOL_TYPE = 100;
	public int code;
	public KeepAlive() {
	}
	public KeepAlive(int _code_) {
		code = _code_;
	}
	protected override void process() {
	}
	public override int getType() {
		return com.syvanex.gnet.KeepAlive.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(code);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		code = _os_.unmarshal_int();
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.gnet.KeepAlive) {
			com.syvanex.gnet.KeepAlive _o_ = (com.syvanex.gnet.KeepAlive)_o1_;
			if (code != _o_.code) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += code;
		return _h_;
	}
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(code).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	/// <summary>
	/// Same ordering rule as ShowMedal: code 10 against code 4 gives 6, a positive result, so this
	/// instance sorts after.
	/// </summary>
	public int CompareTo(com.syvanex.gnet.KeepAlive _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = code - _o_.code;
		if (0 != _c_) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.gnet.KeepAlive();
		}
	}
}
}
namespace gnet
{
/// <summary>
/// Carries a nonce and an int flag; GsServer.Instance.HandleKeyExchange receives the whole message.
/// </summary>
public class KeyExchange : xio.Protocol {
	public const int PROTOCOL_TYPE = 106;
	public com.syvanex.io.Octets nonce;
	public int blkickuser;
	public KeyExchange() {
		nonce = new com.syvanex.io.Octets();
		// Setting 0 explicitly matches the int default, so a Factory-created instance starts with
		// blkickuser 0 until unmarshal overwrites it.
		blkickuser = 0;
	}
	public KeyExchange(com.syvanex.io.Octets _nonce_, int _blkickuser_) {
		nonce = _nonce_;
		blkickuser = _blkickuser_;
	}
	protected override void process() {
		GsServer.Instance.HandleKeyExchange(this);
	}
	public override int getType() {
		return com.syvanex.gnet.KeyExchange.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	/// <summary>
	/// nonce is written before blkickuser, and unmarshal reads them in that order.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(nonce);
		_os_.marshal(blkickuser);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		nonce = _os_.unmarshal_Octets();
		blkickuser = _os_.unmarshal_int();
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.gnet.KeyExchange) {
			com.syvanex.gnet.KeyExchange _o_ = (com.syvanex.gnet.KeyExchange)_o1_;
			if (!nonce.Equals(_o_.nonce)) return false;
			if (blkickuser != _o_.blkickuser) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += nonce.GetHashCode();
		_h_ += blkickuser;
		return _h_;
	}
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// A 20-byte nonce with blkickuser 1 prints "(B20,1,)".
		_sb_.Append("B").Append(nonce.size()).Append(",");
		_sb_.Append(blkickuser).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.gnet.KeyExchange();
		}
	}
}
}
namespace gnet
{
/// <summary>
/// Online notice holding session and zone numbers; GsServer answers it with the log-in.
/// </summary>
public class OnlineAnnounce : xio.Protocol {
	public const int PROTOCOL_TYPE = 110;
	public int userid;
	public int localsid;
	public int remain_time;
	public int zoneid;
	public int aid;
	public int algorithm;
	/// <summary>
	/// Only the last four fields get explicit zeros; userid and localsid also start at 0 through
	/// the int default until unmarshal fills them.
	/// </summary>
	public OnlineAnnounce() {
		remain_time = 0;
		zoneid = 0;
		aid = 0;
		algorithm = 0;
	}
	public OnlineAnnounce(int _userid_, int _localsid_, int _remain_time_, int _zoneid_, int _aid_, int _algorithm_) {
		userid = _userid_;
		localsid = _localsid_;
		remain_time = _remain_time_;
		zoneid = _zoneid_;
		aid = _aid_;
		algorithm = _algorithm_;
	}
	protected override void process() {
		// Hands the message to the GsServer method under the name spelled exactly as shown;
		// renaming either side breaks this call.
		GsServer.Instance.HandleOnlineAnnouse(this);
	}
	public override int getType() {
		return com.syvanex.gnet.OnlineAnnounce.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	/// <summary>
	/// Six ints in a fixed order: userid, localsid, remain_time, zoneid, aid, algorithm; unmarshal
	/// reads them back in the same sequence.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(userid);
		_os_.marshal(localsid);
		_os_.marshal(remain_time);
		_os_.marshal(zoneid);
		_os_.marshal(aid);
		_os_.marshal(algorithm);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		userid = _os_.unmarshal_int();
		localsid = _os_.unmarshal_int();
		remain_time = _os_.unmarshal_int();
		zoneid = _os_.unmarshal_int();
		aid = _os_.unmarshal_int();
		algorithm = _os_.unmarshal_int();
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.gnet.OnlineAnnounce) {
			com.syvanex.gnet.OnlineAnnounce _o_ = (com.syvanex.gnet.OnlineAnnounce)_o1_;
			if (userid != _o_.userid) return false;
			if (localsid != _o_.localsid) return false;
			if (remain_time != _o_.remain_time) return false;
			if (zoneid != _o_.zoneid) return false;
			if (aid != _o_.aid) return false;
			if (algorithm != _o_.algorithm) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += userid;
		_h_ += localsid;
		_h_ += remain_time;
		_h_ += zoneid;
		_h_ += aid;
		_h_ += algorithm;
		return _h_;
	}
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(userid).Append(",");
		_sb_.Append(localsid).Append(",");
		_sb_.Append(remain_time).Append(",");
		_sb_.Append(zoneid).Append(",");
		_sb_.Append(aid).Append(",");
		_sb_.Append(algorithm).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	/// <summary>
	/// Compares field by field in declaration order and stops at the first difference; with equal
	/// userid values, localsid 3 against 8 returns -5 without looking at the remaining fields.
	/// </summary>
	public int CompareTo(com.syvanex.gnet.OnlineAnnounce _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = userid - _o_.userid;
		if (0 != _c_) return _c_;
		_c_ = localsid - _o_.localsid;
		if (0 != _c_) return _c_;
		_c_ = remain_time - _o_.remain_time;
		if (0 != _c_) return _c_;
		_c_ = zoneid - _o_.zoneid;
		if (0 != _c_) return _c_;
		_c_ = aid - _o_.aid;
		if (0 != _c_) return _c_;
		_c_ = algorithm - _o_.algorithm;
		if (0 != _c_) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.gnet.OnlineAnnounce();
		}
	}
}
}
namespace gnet
{
/// <summary>
/// Carries identity and response byte blobs, a log-in type, a mid blob and two reserved fields; its
/// process override does nothing on receipt.
/// </summary>
public class Response : xio.Protocol {
	public const int PROTOCOL_TYPE = 103;
	public com.syvanex.io.Octets identity;
	public com.syvanex.io.Octets response;
	public int logintype;
	public com.syvanex.io.Octets mid;
	public int reserved1;
	public com.syvanex.io.Octets reserved2;
	/// <summary>
	/// All four Octets fields are allocated so Equals, GetHashCode and ToString can call them on a
	/// default instance.
	/// </summary>
	public Response() {
		identity = new com.syvanex.io.Octets();
		response = new com.syvanex.io.Octets();
		mid = new com.syvanex.io.Octets();
		reserved2 = new com.syvanex.io.Octets();
	}
	public Response(com.syvanex.io.Octets _identity_, com.syvanex.io.Octets _response_, int _logintype_, com.syvanex.io.Octets _mid_, int _reserved1_, com.syvanex.io.Octets _reserved2_) {
		identity = _identity_;
		response = _response_;
		logintype = _logintype_;
		mid = _mid_;
		reserved1 = _reserved1_;
		reserved2 = _reserved2_;
	}
	protected override void process() {
	}
	public override int getType() {
		return com.syvanex.gnet.Response.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	/// <summary>
	/// Blobs and ints alternate in a fixed order of identity, response, logintype, mid, reserved1,
	/// reserved2; unmarshal must match it exactly.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(identity);
		_os_.marshal(response);
		_os_.marshal(logintype);
		_os_.marshal(mid);
		_os_.marshal(reserved1);
		_os_.marshal(reserved2);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		identity = _os_.unmarshal_Octets();
		response = _os_.unmarshal_Octets();
		logintype = _os_.unmarshal_int();
		mid = _os_.unmarshal_Octets();
		reserved1 = _os_.unmarshal_int();
		reserved2 = _os_.unmarshal_Octets();
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.gnet.Response) {
			com.syvanex.gnet.Response _o_ = (com.syvanex.gnet.Response)_o1_;
			if (!identity.Equals(_o_.identity)) return false;
			if (!response.Equals(_o_.response)) return false;
			if (logintype != _o_.logintype) return false;
			if (!mid.Equals(_o_.mid)) return false;
			if (reserved1 != _o_.reserved1) return false;
			if (!reserved2.Equals(_o_.reserved2)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += identity.GetHashCode();
		_h_ += response.GetHashCode();
		_h_ += logintype;
		_h_ += mid.GetHashCode();
		_h_ += reserved1;
		_h_ += reserved2.GetHashCode();
		return _h_;
	}
	/// <summary>
	/// Each blob prints as its size; an 8-byte identity, 32-byte response, logintype 1, empty mid,
	/// reserved1 0 and empty reserved2 print "(B8,B32,1,B0,0,B0,)".
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append("B").Append(identity.size()).Append(",");
		_sb_.Append("B").Append(response.size()).Append(",");
		_sb_.Append(logintype).Append(",");
		_sb_.Append("B").Append(mid.size()).Append(",");
		_sb_.Append(reserved1).Append(",");
		_sb_.Append("B").Append(reserved2.size()).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.gnet.Response();
		}
	}
}
}
namespace openau
{
/// <summary>
/// A message between the client and an auth service that carries a user id, query type, one-byte
/// flag, a payload blob and a reserved int; on receipt only the payload goes to
/// RechargeManager.Response.
/// </summary>
public class DataBetweenAuAnyAndClient : xio.Protocol {
	public const int PROTOCOL_TYPE = 8921;
	/// <summary>
	/// These two constants are plain values on the class; no shown method compares flag or qtype
	/// against them.
	/// </summary>
	public const int AuAny_TO_CLIENT = 1;
	public const int CLIENT_TO_AuAny = 2;
	public int userid;
	public int qtype;
	/// <summary>
	/// A single byte on the wire, written and read with the byte-sized overloads, unlike the int
	/// fields around it.
	/// </summary>
	public byte flag;
	public com.syvanex.io.Octets info;
	public int reserved;
	public DataBetweenAuAnyAndClient() {
		info = new com.syvanex.io.Octets();
	}
	public DataBetweenAuAnyAndClient(int _userid_, int _qtype_, byte _flag_, com.syvanex.io.Octets _info_, int _reserved_) {
		userid = _userid_;
		qtype = _qtype_;
		flag = _flag_;
		info = _info_;
		reserved = _reserved_;
	}
	/// <summary>
	/// Only the info bytes are forwarded; userid, qtype, flag and reserved are decoded but not
	/// passed on.
	/// </summary>
	protected override void process() {
		RechargeManager.Response(info);
	}
	public override int getType() {
		return com.syvanex.openau.DataBetweenAuAnyAndClient.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	/// <summary>
	/// Order is userid, qtype, flag, info, reserved; because flag is one byte, a reader that
	/// treated it as an int would misplace every following field.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(userid);
		_os_.marshal(qtype);
		_os_.marshal(flag);
		_os_.marshal(info);
		_os_.marshal(reserved);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		userid = _os_.unmarshal_int();
		qtype = _os_.unmarshal_int();
		flag = _os_.unmarshal_byte();
		info = _os_.unmarshal_Octets();
		reserved = _os_.unmarshal_int();
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.openau.DataBetweenAuAnyAndClient) {
			com.syvanex.openau.DataBetweenAuAnyAndClient _o_ = (com.syvanex.openau.DataBetweenAuAnyAndClient)_o1_;
			if (userid != _o_.userid) return false;
			if (qtype != _o_.qtype) return false;
			if (flag != _o_.flag) return false;
			if (!info.Equals(_o_.info)) return false;
			if (reserved != _o_.reserved) return false;
			return true;
		}
		return false;
	}
	/// <summary>
	/// The byte flag is widened to int before being added to the sum.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += userid;
		_h_ += qtype;
		_h_ += flag;
		_h_ += info.GetHashCode();
		_h_ += reserved;
		return _h_;
	}
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(userid).Append(",");
		_sb_.Append(qtype).Append(",");
		_sb_.Append(flag).Append(",");
		_sb_.Append("B").Append(info.size()).Append(",");
		_sb_.Append(reserved).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.openau.DataBetweenAuAnyAndClient();
		}
	}
}
}
namespace openau
{
/// <summary>
/// Holds three UTF-16 strings identifying an order; its process override does nothing.
/// </summary>
public class QueryOrderRequest : xio.Protocol {
	public const int PROTOCOL_TYPE = 8904;
	public string platid;
	public string orderserialplat;
	public string orderserialgame;
	public QueryOrderRequest() {
		// All three strings start empty so the string methods used in Equals, GetHashCode and
		// ToString work on a default instance.
		platid = "";
		orderserialplat = "";
		orderserialgame = "";
	}
	public QueryOrderRequest(string _platid_, string _orderserialplat_, string _orderserialgame_) {
		platid = _platid_;
		orderserialplat = _orderserialplat_;
		orderserialgame = _orderserialgame_;
	}
	protected override void process() {
	}
	public override int getType() {
		return com.syvanex.openau.QueryOrderRequest.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	/// <summary>
	/// The three strings are written in declaration order, each as UTF-16, and unmarshal reads them
	/// back in that order with the same encoding name.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(platid, "utf-16");
		_os_.marshal(orderserialplat, "utf-16");
		_os_.marshal(orderserialgame, "utf-16");
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		platid = _os_.unmarshal_String("utf-16");
		orderserialplat = _os_.unmarshal_String("utf-16");
		orderserialgame = _os_.unmarshal_String("utf-16");
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.openau.QueryOrderRequest) {
			com.syvanex.openau.QueryOrderRequest _o_ = (com.syvanex.openau.QueryOrderRequest)_o1_;
			if (!platid.Equals(_o_.platid)) return false;
			if (!orderserialplat.Equals(_o_.orderserialplat)) return false;
			if (!orderserialgame.Equals(_o_.orderserialgame)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += platid.GetHashCode();
		_h_ += orderserialplat.GetHashCode();
		_h_ += orderserialgame.GetHashCode();
		return _h_;
	}
	/// <summary>
	/// Only lengths are printed; platid "ab", an empty platform serial and a 10-character game
	/// serial print "(T2,T0,T10,)".
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append("T").Append(platid.Length).Append(",");
		_sb_.Append("T").Append(orderserialplat.Length).Append(",");
		_sb_.Append("T").Append(orderserialgame.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.openau.QueryOrderRequest();
		}
	}
}
}
namespace openau
{
/// <summary>
/// Carries a platform type and the server id as raw bytes; receiving it records the server id and
/// then triggers a chain of follow-up calls.
/// </summary>
public class ServerIDResponse : xio.Protocol {
	public const int PROTOCOL_TYPE = 8902;
	public int plattype;
	public com.syvanex.io.Octets serverid;
	public ServerIDResponse() {
		serverid = new com.syvanex.io.Octets();
	}
	public ServerIDResponse(int _plattype_, com.syvanex.io.Octets _serverid_) {
		plattype = _plattype_;
		serverid = _serverid_;
	}
	protected override void process() {
		// The serverid bytes are read as ASCII text; the bytes "1001" become the string "1001".
		string str = System.Text.Encoding.ASCII.GetString(serverid.getBytes());
		// int.Parse turns that text into the number stored on GsServer.Instance, so "1001" gives
		// 1001; if the text is empty or not a valid integer, Parse throws and none of the
		// following calls run.
		GsServer.Instance.serverId = int.Parse(str);

		// serverId is assigned before any of these calls, and they run one after another in this
		// order, ending with UserManager.OnLoginLastProtocol.
		UserPrompts.Response(this);
		AdMsgManager.LoadAdMsg();
		NoticeManager.Response(this);
		RoleShow.OnProcess(this);
		ThirdPartyDelegate.Instance.onServerIdFetched();
		UserManager.OnLoginLastProtocol();
	}
	public override int getType() {
		return com.syvanex.openau.ServerIDResponse.PROTOCOL_TYPE;
	}
	public bool _validator_() {
		return true;
	}
	/// <summary>
	/// plattype is written before serverid, matching the read order in unmarshal.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(plattype);
		_os_.marshal(serverid);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		plattype = _os_.unmarshal_int();
		serverid = _os_.unmarshal_Octets();
		return _os_;
	}
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is com.syvanex.openau.ServerIDResponse) {
			com.syvanex.openau.ServerIDResponse _o_ = (com.syvanex.openau.ServerIDResponse)_o1_;
			if (plattype != _o_.plattype) return false;
			if (!serverid.Equals(_o_.serverid)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += plattype;
		_h_ += serverid.GetHashCode();
		return _h_;
	}
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(plattype).Append(",");
		// Prints the byte size of serverid rather than its text; plattype 2 with a 4-byte id
		// prints "(2,B4,)".
		_sb_.Append("B").Append(serverid.size()).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	public class Factory : IFactory {
		public Factory() {
		}
		public xio.Protocol Create() {
			return new com.syvanex.openau.ServerIDResponse();
		}
	}
}
}
}
