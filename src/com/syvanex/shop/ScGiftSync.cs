/*
 * Carries a list of int gift values to ActivityManager.GiftSync. The list goes on the wire as a
 * compact count followed by each int, and unmarshal reads the count and appends that many ints to
 * the list from the default constructor.
 */
using System.Collections.Generic;
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGiftSync : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048592;

public List<int> gifts;

public ScGiftSync() {
gifts = new List<int>();
}

public ScGiftSync(List<int> _gifts_) {
// Keeps the caller's list reference without copying it.
gifts = _gifts_;
}

protected override void process()
{
	ActivityManager.GiftSync(gifts);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	// Example: gifts [4, 9, 2] is written as count 3, then 4, 9, 2.
	_os_.compact_uint32(gifts.Count);
	foreach (int _v_ in gifts)
	{
		_os_.marshal(_v_);
	}
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	// Appends to the current list; a count of zero leaves it unchanged.
	for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
	{
		int _v_;
		_v_=_os_.unmarshal_int();
		gifts.Add(_v_);
	}
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGiftSync) {
		ScGiftSync _o_ = (ScGiftSync)_o1_;
		if(!gifts.Equals(_o_.gifts)) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += gifts.GetHashCode();
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(gifts).Append(",");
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
		return new ScGiftSync();
	}
}



}
}
