/*
 * Updates the client's stored gem cash total from a one-int message. unmarshal reads cashgemall,
 * and process copies it into the static RechargeData.cashgemall, replacing whatever value was held
 * before; marshal writes the same single int.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGemCashSync : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048613;

public int cashgemall;


public ScGemCashSync() {
}

public ScGemCashSync(int _cashgemall_) {
cashgemall = _cashgemall_;
}

protected override void process()
{
	// This is shared static state: each processed message overwrites the previous total rather
	// than adding to it, so the last one processed wins.
	RechargeData.cashgemall = cashgemall;
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(cashgemall);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	cashgemall=_os_.unmarshal_int();
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGemCashSync) {
		ScGemCashSync _o_ = (ScGemCashSync)_o1_;
		if(cashgemall != _o_.cashgemall) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += cashgemall;
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(cashgemall).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
}

/// <summary>
/// Orders by the difference in cashgemall, e.g. 50 against 20 gives 30, a positive result.
/// </summary>
public int CompareTo(ScGemCashSync _o_) {
	if (_o_ == this) return 0;
	int _c_ = 0;
	_c_ = cashgemall - _o_.cashgemall;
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
		return new ScGemCashSync();
	}
}



}
}
