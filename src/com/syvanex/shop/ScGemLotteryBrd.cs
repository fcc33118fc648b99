/*
 * Passes one LotteryHistoryInfo to ActivityManager.GemLotteryBrd. The nested info object is
 * created by the default constructor and filled in place by unmarshal, and both directions of
 * serialization are delegated to it, so this message writes nothing of its own.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGemLotteryBrd : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048604;

public LotteryHistoryInfo info;


public ScGemLotteryBrd() {
info = new LotteryHistoryInfo();
}

public ScGemLotteryBrd(LotteryHistoryInfo _info_) {
info = _info_;
}

protected override void process()
{
	ActivityManager.GemLotteryBrd(info);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	// Validity is exactly that of the nested info.
	if (!info._validator_()) return false;
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(info);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	// Fills the existing info object, so a message built with a null info cannot be unmarshalled.
	info.unmarshal(_os_);
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGemLotteryBrd) {
		ScGemLotteryBrd _o_ = (ScGemLotteryBrd)_o1_;
		if(!info.Equals(_o_.info)) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += info.GetHashCode();
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(info).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
}

public class Factory : IFactory
{
	public Factory()
	{
	}
	
	public xio.Protocol Create()
	{
		return new ScGemLotteryBrd();
	}
}



}
}
