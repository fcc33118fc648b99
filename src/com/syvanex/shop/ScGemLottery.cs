/*
 * Delivers one LotteryInfo to ActivityManager.GemLottery. The default constructor creates the
 * LotteryInfo so unmarshal can fill it in place, and marshal and unmarshal both delegate to that
 * nested object, so the wire layout is whatever LotteryInfo writes.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGemLottery : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048586;

public LotteryInfo lottery;


public ScGemLottery() {
lottery = new LotteryInfo();
}

public ScGemLottery(LotteryInfo _lottery_) {
lottery = _lottery_;
}

protected override void process()
{
	ActivityManager.GemLottery(lottery);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


/// <summary>
/// Valid only when the nested lottery reports itself valid.
/// </summary>
public bool _validator_() {
	if (!lottery._validator_()) return false;
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(lottery);
	return _os_;
}


/// <summary>
/// Reads into the existing lottery object instead of creating one, so the instance must already
/// hold a LotteryInfo.
/// </summary>
public override OctetsStream unmarshal(OctetsStream _os_) {
	lottery.unmarshal(_os_);
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGemLottery) {
		ScGemLottery _o_ = (ScGemLottery)_o1_;
		if(!lottery.Equals(_o_.lottery)) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += lottery.GetHashCode();
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(lottery).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
}

public int CompareTo(ScGemLottery _o_) {
	if (_o_ == this) return 0;
	int _c_ = 0;
	// The ordering is entirely that of LotteryInfo.CompareTo.
	_c_ = lottery.CompareTo(_o_.lottery);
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
		return new ScGemLottery();
	}
}



}
}
