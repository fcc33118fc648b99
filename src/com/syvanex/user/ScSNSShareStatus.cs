/*
 * Carries one int flag as message type 1114163. Its handler turns the flag into the static bool
 * UserManager.isSnsRewarding.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.user {
public class ScSNSShareStatus : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114163;

	public int res; //sns分享是否要领取奖励 0 否 1是 

 	public ScSNSShareStatus () { 
	} 

	public ScSNSShareStatus (int _res_) { 
		res = _res_;
	} 

	protected override void process() {
		// Only the exact value 1 sets the flag. 0, 2 or -1 all clear it.
		UserManager.isSnsRewarding = res == 1;
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	} 

	public bool _validator_() {
		return true;
	} 

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(res);
		return _os_;
	}

	/// <summary>
	/// Reads the single int that marshal writes. No range check limits it to 0 or 1.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_) {
		res=_os_.unmarshal_int();
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScSNSShareStatus) {
			ScSNSShareStatus _o_ = (ScSNSShareStatus)_o1_;
			if (res != _o_.res) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		// The hash is the flag value itself: 1 hashes to 1 and 0 to 0.
		_h_ += res;
		return _h_;
	} 

	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(res).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 

	/// <summary>
	/// Orders by the raw int, so 1 against 0 gives 1.
	/// </summary>
	public int CompareTo(ScSNSShareStatus _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = res - _o_.res;
		if (0 != _c_) return _c_;
		return _c_;
	} 
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScSNSShareStatus(); 
		} 
	} 
}
}
