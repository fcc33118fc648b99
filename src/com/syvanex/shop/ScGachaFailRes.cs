/*
 * Carries a failure code for a gacha request as a single int message. The Factory builds an empty
 * instance, unmarshal fills reason from the stream, and process hands the whole message to
 * ActivityManager.Response; marshal writes the same single int, so both directions stay in step.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGachaFailRes : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048648;

/// <summary>
/// ERR_CD, ERR_NO_HONOR and ERR_NO_GEM are the values 1 to 3 defined for reason; neither unmarshal
/// nor _validator_ rejects other values.
/// </summary>
public const int ERR_CD = 1;

public const int ERR_NO_HONOR = 2;

public const int ERR_NO_GEM = 3;

public int reason;


public ScGachaFailRes() {
}

public ScGachaFailRes(int _reason_) {
reason = _reason_;
}

protected override void process()
{
	ActivityManager.Response(this);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(reason);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	reason=_os_.unmarshal_int();
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGachaFailRes) {
		ScGachaFailRes _o_ = (ScGachaFailRes)_o1_;
		if(reason != _o_.reason) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += reason;
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(reason).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
}

public int CompareTo(ScGachaFailRes _o_) {
	if (_o_ == this) return 0;
	int _c_ = 0;
	_c_ = reason - _o_.reason;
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
		return new ScGachaFailRes();
	}
}



}
}
