/*
 * Carries a position and a LotteryInfo and passes the whole message to ActivityManager.Response.
 * On the wire pos comes first as an int, followed by whatever the nested LotteryInfo writes;
 * unmarshal reads pos and then fills the LotteryInfo created by the default constructor in place.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGoldenLottery : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048640;

public int pos;
public LotteryInfo lottery;


public ScGoldenLottery() {
lottery = new LotteryInfo();
}

public ScGoldenLottery(int _pos_, LotteryInfo _lottery_) {
pos = _pos_;
lottery = _lottery_;
}

protected override void process()
{
	ActivityManager.Response(this);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	// Only the nested lottery is checked; pos accepts any int.
	if (!lottery._validator_()) return false;
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(pos);
	_os_.marshal(lottery);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	pos=_os_.unmarshal_int();
	lottery.unmarshal(_os_);
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGoldenLottery) {
		ScGoldenLottery _o_ = (ScGoldenLottery)_o1_;
		if(pos != _o_.pos) return false;
		if(!lottery.Equals(_o_.lottery)) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += pos;
	// Sums pos with the nested lottery's hash, covering the same two fields that Equals compares.
	_h_ += lottery.GetHashCode();
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(pos).Append(",");
	_sb_.Append(lottery).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
}

public int CompareTo(ScGoldenLottery _o_) {
	if (_o_ == this) return 0;
	int _c_ = 0;
	// Orders by pos first and defers to LotteryInfo.CompareTo only when positions are equal, e.g.
	// pos 2 against 5 returns -3 without looking at the lotteries.
	_c_ = pos - _o_.pos;
	if (0 != _c_) return _c_;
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
		return new ScGoldenLottery();
	}
}



}
}
