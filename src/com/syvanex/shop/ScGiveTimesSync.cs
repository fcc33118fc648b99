/*
 * Carries one times count and hands the whole message to GiftManager.Response. Only that int is
 * marshalled and unmarshalled, so the wire form is a single value, and the Factory's empty
 * instance is what unmarshal fills.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGiveTimesSync : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048637;

public int times;


public ScGiveTimesSync() {
}

public ScGiveTimesSync(int _times_) {
times = _times_;
}

protected override void process()
{
	GiftManager.Response(this);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(times);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	times=_os_.unmarshal_int();
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGiveTimesSync) {
		ScGiveTimesSync _o_ = (ScGiveTimesSync)_o1_;
		if(times != _o_.times) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	// The hash is times itself, consistent with Equals comparing only that field.
	_h_ += times;
	return _h_;
}
/// <summary>
/// Produces text like "(2,)" for times 2.
/// </summary>
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(times).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
}

public int CompareTo(ScGiveTimesSync _o_) {
	if (_o_ == this) return 0;
	int _c_ = 0;
	// Example: times 1 against 4 gives -3, so the first sorts earlier.
	_c_ = times - _o_.times;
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
		return new ScGiveTimesSync();
	}
}



}
}
