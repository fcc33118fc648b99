/*
 * Carries one livelevel int and passes just that value to ActivityManager.LivenessReward. marshal
 * and unmarshal handle only this int, and the Factory provides the empty instance that unmarshal
 * fills.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGetLivenessReward : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048601;

/// <summary>
/// Stays 0 in an instance from the parameterless constructor until unmarshal sets it.
/// </summary>
public int livelevel;


public ScGetLivenessReward() {
}

public ScGetLivenessReward(int _livelevel_) {
livelevel = _livelevel_;
}

protected override void process()
{
	ActivityManager.LivenessReward(livelevel);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(livelevel);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	livelevel=_os_.unmarshal_int();
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGetLivenessReward) {
		ScGetLivenessReward _o_ = (ScGetLivenessReward)_o1_;
		if(livelevel != _o_.livelevel) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += livelevel;
	return _h_;
}
/// <summary>
/// Produces text like "(3,)" for livelevel 3; a trailing comma follows every field.
/// </summary>
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(livelevel).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
}

public int CompareTo(ScGetLivenessReward _o_) {
	if (_o_ == this) return 0;
	int _c_ = 0;
	// Example: livelevel 5 against 2 returns 3, a positive value.
	_c_ = livelevel - _o_.livelevel;
	if (0 != _c_) return _c_;
	return _c_;
}

public class Factory : IFactory
{
	public Factory()
	{
	}
	
	public xio.Protocol Create()
	{
		return new ScGetLivenessReward();
	}
}



}
}
