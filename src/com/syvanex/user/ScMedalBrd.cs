/*
 * Carries a role name and a medal id as message type 1114147 and hands the decoded message to
 * UserManager.Response. The name is written as a UTF-16 string, then the id as an int.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.user {
public class ScMedalBrd : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114147;

	public String rolename;
	public int medalid;

 	public ScMedalBrd () { 
		// An empty name keeps Equals, GetHashCode and ToString, which call members on rolename,
		// working on a default-built instance.
		rolename = string.Empty;
	} 

	public ScMedalBrd (String _rolename_,int _medalid_) { 
		rolename = _rolename_;
		medalid = _medalid_;
	} 

	protected override void process() {
		UserManager.Response(this);
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	} 

	public bool _validator_() {
		return true;
	} 

	public override OctetsStream marshal(OctetsStream _os_) {
		// Both sides name "utf-16". The encoding and the name-then-id order must stay the same in
		// unmarshal.
		_os_.marshal(rolename,"utf-16");
		_os_.marshal(medalid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		rolename=_os_.unmarshal_String("utf-16");
		medalid=_os_.unmarshal_int();
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScMedalBrd) {
			ScMedalBrd _o_ = (ScMedalBrd)_o1_;
			if (!rolename.Equals(_o_.rolename)) return false;
			if (medalid != _o_.medalid) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += rolename.GetHashCode();
		_h_ += medalid;
		return _h_;
	} 

	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Prints the name's length, not its text: a four-character name with medal 5 gives
		// "(T4,5,)".
		_sb_.Append("T").Append(rolename.Length).Append(",");
		_sb_.Append(medalid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScMedalBrd(); 
		} 
	} 
}
}
