/*
 * Carries two int lists, gachas and status, from the stream to ActivityManager.Response. Each list
 * goes on the wire as a compact count followed by its elements, gachas first, and unmarshal reads
 * them back in that same order. The Factory's empty instance supplies the empty lists that
 * unmarshal appends to.
 */
using System.Collections.Generic;
using com.syvanex.io;


namespace com.syvanex.shop
{

public class ScGachaResult : xio.Protocol
{
public const int PROTOCOL_TYPE = 1048649;

public List<int> gachas;
public List<int> status;

public ScGachaResult() {
gachas = new List<int>();
status = new List<int>();
}

/// <summary>
/// Stores the caller's lists as they are, without copying, so later changes to them show up in the
/// message.
/// </summary>
public ScGachaResult(List<int> _gachas_, List<int> _status_) {
gachas = _gachas_;
status = _status_;
}

protected override void process()
{
	ActivityManager.Response(this);
}

public override int getType() {
    return PROTOCOL_TYPE;
}


public bool _validator_() {
	return true;
}


/// <summary>
/// Example: gachas [5, 7] and status [1] are written as count 2, 5, 7, then count 1, 1.
/// </summary>
public override OctetsStream marshal(OctetsStream _os_) {
	_os_.compact_uint32(gachas.Count);
	foreach (int _v_ in gachas)
	{
		_os_.marshal(_v_);
	}
	_os_.compact_uint32(status.Count);
	foreach (int _v_ in status)
	{
		_os_.marshal(_v_);
	}
	return _os_;
}


public override OctetsStream unmarshal(OctetsStream _os_) {
	// Appends to the existing list without clearing it, so unmarshal expects the empty lists from
	// the default constructor; a count of zero adds nothing.
	for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
	{
		int _v_;
		_v_=_os_.unmarshal_int();
		gachas.Add(_v_);
	}
	for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
	{
		int _v_;
		_v_=_os_.unmarshal_int();
		status.Add(_v_);
	}
	return _os_;
}

public  override bool Equals(object _o1_) {
	if (_o1_ == this) return true;
	if (_o1_ is ScGachaResult) {
		ScGachaResult _o_ = (ScGachaResult)_o1_;
		if(!gachas.Equals(_o_.gachas)) return false;
		if(!status.Equals(_o_.status)) return false;
		return true;
	}
	return false;
}

public override int GetHashCode() {
	int _h_ = 0;
	_h_ += gachas.GetHashCode();
	_h_ += status.GetHashCode();
	return _h_;
}
public override string ToString() {
	System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
	_sb_.Append("(");
	_sb_.Append(gachas).Append(",");
	_sb_.Append(status).Append(",");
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
		return new ScGachaResult();
	}
}



}
}
