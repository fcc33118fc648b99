/*
 * Delivers a list of LotteryInfo records to ActivityManager.GemLotteryList. The list is written as
 * a compact count followed by each record, and unmarshal reads the count, builds a new LotteryInfo
 * for each entry and appends it to the list created by the default constructor.
 */
using System.Collections.Generic;
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGemLotteryList : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048587;

public List<LotteryInfo> lotterys;

public ScGemLotteryList() {
lotterys = new List<LotteryInfo>();
}

public ScGemLotteryList(List<LotteryInfo> _lotterys_) {
lotterys = _lotterys_;
}

protected override void process()
{
	ActivityManager.GemLotteryList(lotterys);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


/// <summary>
/// Returns false at the first record that fails its own check; an empty list is valid.
/// </summary>
public bool _validator_() {
	foreach (LotteryInfo _v_ in lotterys)
	{
		if (!_v_._validator_()) return false;
	}
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.compact_uint32(lotterys.Count);
	foreach (LotteryInfo _v_ in lotterys)
	{
		_os_.marshal(_v_);
	}
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	// Appends rather than replaces, so it expects the empty list from the default constructor; a
	// count of zero leaves the list empty.
	for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
	{
		LotteryInfo _v_ = new LotteryInfo();
		_v_.unmarshal(_os_);
		lotterys.Add(_v_);
	}
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGemLotteryList) {
		ScGemLotteryList _o_ = (ScGemLotteryList)_o1_;
		if(!lotterys.Equals(_o_.lotterys)) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += lotterys.GetHashCode();
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(lotterys).Append(",");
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
		return new ScGemLotteryList();
	}
}



}
}
