using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.user {
/// <summary>
/// Removes one activity notice by its id; handled by NoticeManager, not UserManager.
/// </summary>
public class ScRemoveActivityNotice : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114155;

	public int noticeid;

 	public ScRemoveActivityNotice () { 
	} 

	public ScRemoveActivityNotice (int _noticeid_) { 
		noticeid = _noticeid_;
	} 

	protected override void process() {
		NoticeManager.Response(this);
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	} 

	public bool _validator_() {
		return true;
	} 

	/// <summary>
	/// The wire form is one int, and unmarshal must read exactly one int to keep the stream
	/// aligned.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(noticeid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		noticeid=_os_.unmarshal_int();
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScRemoveActivityNotice) {
			ScRemoveActivityNotice _o_ = (ScRemoveActivityNotice)_o1_;
			if (noticeid != _o_.noticeid) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += noticeid;
		return _h_;
	} 

	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(noticeid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 

	/// <summary>
	/// Subtraction can overflow for noticeid values far apart.
	/// </summary>
	public int CompareTo(ScRemoveActivityNotice _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = noticeid - _o_.noticeid;
		if (0 != _c_) return _c_;
		return _c_;
	} 
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScRemoveActivityNotice(); 
		} 
	} 
}
}
