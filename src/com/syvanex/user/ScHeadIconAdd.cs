/*
 * Carries one icon id as message type 1114166, encoded as a single int, and hands the decoded
 * message to UserManager.Response. Equality, hashing, text and ordering all rest on that one id.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.user {
public class ScHeadIconAdd : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114166;

	public int iconid; //新增图标id 

 	public ScHeadIconAdd () { 
	} 

	public ScHeadIconAdd (int _iconid_) { 
		iconid = _iconid_; 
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

	/// <summary>
	/// Writes only iconid. Unmarshal must read the same single int in the same position.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(iconid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		iconid=_os_.unmarshal_int();
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScHeadIconAdd) {
			ScHeadIconAdd _o_ = (ScHeadIconAdd)_o1_;
			if (iconid != _o_.iconid) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += iconid;
		return _h_;
	} 

	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(iconid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 

	/// <summary>
	/// Orders by the difference of the ids, so icon 7 against icon 3 gives 4, and equal ids give 0.
	/// </summary>
	public int CompareTo(ScHeadIconAdd _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = iconid - _o_.iconid;
		if (0 != _c_) return _c_;
		return _c_;
	} 
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScHeadIconAdd(); 
		} 
	} 
}
}
