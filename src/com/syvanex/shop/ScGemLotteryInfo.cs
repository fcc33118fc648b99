/*
 * Carries lottery pool state: a type, a cash pool amount, a list of history entries and one
 * separate cash lottery entry. unmarshal reads them in wire order (lotterytype, cashpool, a
 * compact count with that many LotteryHistoryInfo entries, then cashlottery), and process passes
 * cashpool, the history list and cashlottery to ActivityManager.GemLotteryInfo. The Factory's
 * empty instance provides the empty list and the cashlottery object that unmarshal fills.
 */
using System.Collections.Generic;
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGemLotteryInfo : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048589;

public int lotterytype;
public int cashpool;
public List<LotteryHistoryInfo> lotteryhistory;
public LotteryHistoryInfo cashlottery;

public ScGemLotteryInfo() {
lotteryhistory = new List<LotteryHistoryInfo>();
cashlottery = new LotteryHistoryInfo();
}

public ScGemLotteryInfo(int _lotterytype_, int _cashpool_, List<LotteryHistoryInfo> _lotteryhistory_, LotteryHistoryInfo _cashlottery_) {
lotterytype = _lotterytype_;
cashpool = _cashpool_;
lotteryhistory = _lotteryhistory_;
cashlottery = _cashlottery_;
}

protected override void process()
{
	ActivityManager.GemLotteryInfo(cashpool, lotteryhistory, cashlottery);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


/// <summary>
/// Checks every history entry first and returns false at the first invalid one, then checks
/// cashlottery; an empty history list leaves only the cashlottery check.
/// </summary>
public bool _validator_() {
	foreach (LotteryHistoryInfo _v_ in lotteryhistory)
	{
		if (!_v_._validator_()) return false;
	}
	if (!cashlottery._validator_()) return false;
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(lotterytype);
	_os_.marshal(cashpool);
	// The count must precede the entries because unmarshal reads it to know how many records to
	// parse before cashlottery; e.g. two entries give count 2, entry, entry, cashlottery.
	_os_.compact_uint32(lotteryhistory.Count);
	foreach (LotteryHistoryInfo _v_ in lotteryhistory)
	{
		_os_.marshal(_v_);
	}
	_os_.marshal(cashlottery);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	lotterytype=_os_.unmarshal_int();
	cashpool=_os_.unmarshal_int();
	for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
	{
		// Each entry gets its own new object, so list items do not share state.
		LotteryHistoryInfo _v_ = new LotteryHistoryInfo();
		_v_.unmarshal(_os_);
		lotteryhistory.Add(_v_);
	}
	cashlottery.unmarshal(_os_);
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGemLotteryInfo) {
		ScGemLotteryInfo _o_ = (ScGemLotteryInfo)_o1_;
		if(lotterytype != _o_.lotterytype) return false;
		if(cashpool != _o_.cashpool) return false;
		if(!lotteryhistory.Equals(_o_.lotteryhistory)) return false;
		if(!cashlottery.Equals(_o_.cashlottery)) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += lotterytype;
	_h_ += cashpool;
	_h_ += lotteryhistory.GetHashCode();
	_h_ += cashlottery.GetHashCode();
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(lotterytype).Append(",");
	_sb_.Append(cashpool).Append(",");
	_sb_.Append(lotteryhistory).Append(",");
	_sb_.Append(cashlottery).Append(",");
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
		return new ScGemLotteryInfo();
	}
}



}
}
