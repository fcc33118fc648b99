/*
 * Carries one int, choosetime, as a protocol message: marshal writes it and unmarshal reads it
 * back as a single field, and process hands the decoded object to ClientManager.Response. Equals,
 * GetHashCode, ToString and CompareTo all work off that one field. The nested Factory makes a
 * zeroed instance for unmarshal to fill.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;
using xio;


public class ScReChooseThing : xio.Protocol {
public const int PROTOCOL_TYPE = 1442012;

public int choosetime;



public ScReChooseThing() {
choosetime = 0;
}

public ScReChooseThing(int _choosetime_) {
choosetime = _choosetime_;
}

protected override void process() {
ClientManager.Response(this);
}

public override int getType(){
return PROTOCOL_TYPE;
}

public bool _validator_() {
return true;
}

public override OctetsStream marshal(OctetsStream _os_) {
_os_.marshal(choosetime);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
choosetime= _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScReChooseThing){ 
ScReChooseThing _o_ = (ScReChooseThing)_o1_;
if(choosetime != _o_.choosetime) return false;
return true;
}
return false;
}

public override int GetHashCode() {
int _h_ = 0;
_h_ += choosetime;
return _h_;
}

/// <summary>
/// Produces the value followed by a trailing comma, e.g. "(12,)" for choosetime 12.
/// </summary>
public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(choosetime).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

public int CompareTo(ScReChooseThing _o_) {
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = choosetime - _o_.choosetime;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScReChooseThing(); }
}

}
}
