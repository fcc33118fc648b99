/*
 * Wraps one PresentInfo and hands the whole message to GiftManager.Response. The default
 * constructor creates the PresentInfo so unmarshal can fill it in place, and serialization,
 * validation, equality and hashing are all delegated to that nested object.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGetItemPresent : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048633;

public PresentInfo present;


public ScGetItemPresent() {
present = new PresentInfo();
}

public ScGetItemPresent(PresentInfo _present_) {
present = _present_;
}

protected override void process()
{
	GiftManager.Response(this);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	if (!present._validator_()) return false;
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(present);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	// Reads into the existing present object instead of replacing it, so the instance must hold a
	// PresentInfo before this runs.
	present.unmarshal(_os_);
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGetItemPresent) {
		ScGetItemPresent _o_ = (ScGetItemPresent)_o1_;
		if(!present.Equals(_o_.present)) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += present.GetHashCode();
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	// Puts the nested present's own string form between the parentheses.
	_sb_.Append(present).Append(",");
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
		return new ScGetItemPresent();
	}
}



}
}
