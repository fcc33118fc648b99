/*
 * Carries a role id and a sex value as message type 1114157, two ints in that order. Its handler
 * first passes the message to UserManager.Response, then notifies the chat container if one
 * exists.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.user {
public class ScSetSex : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114157;

	public int roleid;	///<玩家id 
	public int sex;		///<性别

 	public ScSetSex () { 
	} 

	public ScSetSex (int _roleid_,int _sex_) { 
		roleid = _roleid_;
		sex = _sex_;
	} 

	protected override void process() {
		// UserManager.Response runs before the chat callback, so whatever it updates is already in
		// place when AfterSetSex runs.
		UserManager.Response(this);
		// The null check skips the callback when no ChatContainer instance is set, instead of
		// throwing.
		if(ChatContainer.instance != null){
			ChatContainer.instance.AfterSetSex();
		}
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	} 

	public bool _validator_() {
		return true;
	} 

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(sex);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		roleid=_os_.unmarshal_int();
		sex=_os_.unmarshal_int();
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScSetSex) {
			ScSetSex _o_ = (ScSetSex)_o1_;
			if (roleid != _o_.roleid) return false;
			if (sex != _o_.sex) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += sex;
		return _h_;
	} 

	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(sex).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 

	/// <summary>
	/// roleid decides first, and sex counts only on a tie: (8, 1) against (8, 2) gives -1.
	/// </summary>
	public int CompareTo(ScSetSex _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = sex - _o_.sex;
		if (0 != _c_) return _c_;
		return _c_;
	} 
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScSetSex(); 
		} 
	} 
}
}
