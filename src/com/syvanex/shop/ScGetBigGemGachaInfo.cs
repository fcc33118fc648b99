/*
 * Carries a single gachaid int and hands the whole message to ActivityManager.Response. marshal
 * and unmarshal write and read only that int, so the wire form is that one value, and the Factory
 * supplies the empty instance that unmarshal fills.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGetBigGemGachaInfo : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048658;

public int gachaid;


public ScGetBigGemGachaInfo() {
}

public ScGetBigGemGachaInfo(int _gachaid_) {
gachaid = _gachaid_;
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
	_os_.marshal(gachaid);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	gachaid=_os_.unmarshal_int();
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGetBigGemGachaInfo) {
		ScGetBigGemGachaInfo _o_ = (ScGetBigGemGachaInfo)_o1_;
		if(gachaid != _o_.gachaid) return false;
		return true;
	}
	return false;
}

/// <summary>
/// The hash is gachaid itself, matching Equals, which compares only that field.
/// </summary>
public override int GetHashCode() {
	int _h_ = 0;
	_h_ += gachaid;
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(gachaid).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
}

public int CompareTo(ScGetBigGemGachaInfo _o_) {
	if (_o_ == this) return 0;
	int _c_ = 0;
	// Example: gachaid 12 against 9 gives 3, so the first sorts after the second.
	_c_ = gachaid - _o_.gachaid;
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
		return new ScGetBigGemGachaInfo();
	}
}



}
}
