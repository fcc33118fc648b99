/*
 * Reports the outcome of giving an item: a result code, a present type, an item id and a role
 * name, passed as a whole to GiftManager.Response. The three ints are written first and rolename
 * last as a UTF-16 string, and unmarshal reads them back in the same order.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGiveItem : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048632;

/// <summary>
/// SUCCESS, ERR_EXIST and ERR_TOOMUCH are the values 0 to 2 defined for result; nothing here checks
/// that result is one of them.
/// </summary>
public const int SUCCESS = 0;

public const int ERR_EXIST = 1;

public const int ERR_TOOMUCH = 2;

public int result;
public int presenttype;
public int itemid;
public string rolename;


public ScGiveItem() {
// Starts rolename as an empty string rather than null, so Equals, GetHashCode and ToString can
// call its members before unmarshal runs.
rolename = string.Empty;
}

public ScGiveItem(int _result_, int _presenttype_, int _itemid_, string _rolename_) {
result = _result_;
presenttype = _presenttype_;
itemid = _itemid_;
rolename = _rolename_;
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
	_os_.marshal(result);
	_os_.marshal(presenttype);
	_os_.marshal(itemid);
	// Both sides must name the same encoding, here "utf-16", or the name decodes wrongly.
	_os_.marshal(rolename, "utf-16");
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	result=_os_.unmarshal_int();
	presenttype=_os_.unmarshal_int();
	itemid=_os_.unmarshal_int();
	rolename=_os_.unmarshal_String("utf-16");
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGiveItem) {
		ScGiveItem _o_ = (ScGiveItem)_o1_;
		if(result != _o_.result) return false;
		if(presenttype != _o_.presenttype) return false;
		if(itemid != _o_.itemid) return false;
		if(!rolename.Equals(_o_.rolename)) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += result;
	_h_ += presenttype;
	_h_ += itemid;
	_h_ += rolename.GetHashCode();
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(result).Append(",");
	_sb_.Append(presenttype).Append(",");
	_sb_.Append(itemid).Append(",");
	// Writes only the letter T and the name's length, e.g. T5 for a five-character name, not the
	// name itself.
	_sb_.Append("T").Append(rolename.Length).Append(",");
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
		return new ScGiveItem();
	}
}



}
}
