/*
 * Carries a hongbaoid and a ticket value and passes both ints, rather than the message, to
 * ActivityManager.Response. The two fields go on the wire in the order hongbaoid then ticket, and
 * unmarshal must read them in that same order or the values swap.
 */
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGetHongbao : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048655;

public int hongbaoid;
public int ticket;


public ScGetHongbao() {
}

public ScGetHongbao(int _hongbaoid_, int _ticket_) {
hongbaoid = _hongbaoid_;
ticket = _ticket_;
}

protected override void process()
{
	ActivityManager.Response(hongbaoid, ticket);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	return true;
}


public override OctetsStream marshal(OctetsStream _os_) {
	_os_.marshal(hongbaoid);
	_os_.marshal(ticket);
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	hongbaoid=_os_.unmarshal_int();
	ticket=_os_.unmarshal_int();
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGetHongbao) {
		ScGetHongbao _o_ = (ScGetHongbao)_o1_;
		if(hongbaoid != _o_.hongbaoid) return false;
		if(ticket != _o_.ticket) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	// The hash is the plain sum, so hongbaoid 3 with ticket 4 and hongbaoid 4 with ticket 3 both
	// hash to 7; Equals still tells them apart.
	_h_ += hongbaoid;
	_h_ += ticket;
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(hongbaoid).Append(",");
	_sb_.Append(ticket).Append(",");
	_sb_.Append(")");
	return _sb_.ToString();
}

public int CompareTo(ScGetHongbao _o_) {
	if (_o_ == this) return 0;
	int _c_ = 0;
	// Compares hongbaoid first and looks at ticket only when the ids are equal.
	_c_ = hongbaoid - _o_.hongbaoid;
	if (0 != _c_) return _c_;
	_c_ = ticket - _o_.ticket;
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
		return new ScGetHongbao();
	}
}



}
}
