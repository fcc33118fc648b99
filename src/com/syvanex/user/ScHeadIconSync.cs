/*
 * Carries a list of icon ids as message type 1114165 and passes the decoded message to
 * UserManager.Response. On the wire the list is a compact count followed by one int per id.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.user {
public class ScHeadIconSync : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114165;

	public List<int> icons;

 	public ScHeadIconSync () { 
		icons = new List<int>();
	} 

	public ScHeadIconSync (List<int> _icons_) { 
		icons = _icons_;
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
	/// For icons [5, 9] this writes a compact count of 2, then 5, then 9.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.compact_uint32(icons.Count);
		foreach (int _v_ in icons) {
			_os_.marshal(_v_);
		}
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		// Reads the count first, then that many ints, appending each one to icons. A count of 0
		// leaves the list as it was.
		for (int _i_=_os_.uncompact_uint32(); _i_ > 0; --_i_) {
			int _v_;
			_v_=_os_.unmarshal_int();
			icons.Add(_v_);
		}
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScHeadIconSync) {
			ScHeadIconSync _o_ = (ScHeadIconSync)_o1_;
			// List.Equals is the inherited reference comparison, so this check passes only when
			// both messages hold the same list instance.
			if (!icons.Equals(_o_.icons)) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += icons.GetHashCode();
		return _h_;
	} 

	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(icons).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScHeadIconSync(); 
		} 
	} 
}
}
