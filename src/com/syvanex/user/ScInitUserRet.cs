/*
 * Carries one result code as message type 1114116, encoded as a single int. Its process override
 * is empty.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.user {
public class ScInitUserRet : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114116;

	/// <summary>
	/// SUCCESS (0) and ERR_NAME_DUPLICATE (1), declared below, give names to two values of this
	/// field. The wire form carries any int.
	/// </summary>
	public int retcode;

 	public ScInitUserRet () { 
	} 

	public ScInitUserRet (int _retcode_) { 
		retcode = _retcode_;
	} 

	/// <summary>
	/// Decoding this message triggers no action here.
	/// </summary>
	protected override void process() {
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	} 

	public bool _validator_() {
		return true;
	} 

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(retcode);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		retcode=_os_.unmarshal_int();
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScInitUserRet) {
			ScInitUserRet _o_ = (ScInitUserRet)_o1_;
			if (retcode != _o_.retcode) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += retcode;
		return _h_;
	} 

	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(retcode).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 

	/// <summary>
	/// Orders by retcode difference, so ERR_NAME_DUPLICATE against SUCCESS gives 1.
	/// </summary>
	public int CompareTo(ScInitUserRet _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = retcode - _o_.retcode;
		if (0 != _c_) return _c_;
		return _c_;
	} 
	/// <summary>
	/// Named result codes to test retcode against instead of bare numbers.
	/// </summary>
	public const int SUCCESS = 0;
	public const int ERR_NAME_DUPLICATE = 1;
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScInitUserRet(); 
		} 
	} 
}
}
