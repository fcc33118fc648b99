/*
 * Carries one int, winside, with a single-field marshal/unmarshal pair. process calls
 * ClientManager.RoundEnd with winside and false, but only while a Level instance exists and has
 * not been disposed; otherwise the message is ignored. The nested Factory creates the zeroed
 * instance that unmarshal fills.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;
using xio;


public class ScRoundEnd : xio.Protocol {
public const int PROTOCOL_TYPE = 1441918;

public int winside;



public ScRoundEnd() {
winside = 0;
}

public ScRoundEnd(int _winside_) {
winside = _winside_;
}

protected override void process() {
if(Level.Instance != null && !Level.Instance.disposed)   {
ClientManager.RoundEnd(winside, false);
}

}

public override int getType(){
return PROTOCOL_TYPE;
}

public bool _validator_() {
return true;
}

public override OctetsStream marshal(OctetsStream _os_) {
_os_.marshal(winside);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
winside= _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScRoundEnd){ 
ScRoundEnd _o_ = (ScRoundEnd)_o1_;
if(winside != _o_.winside) return false;
return true;
}
return false;
}

public override int GetHashCode() {
int _h_ = 0;
_h_ += winside;
return _h_;
}

public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(winside).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

/// <summary>
/// Returns the plain difference of winside, so 2 against 1 gives 1 and equal values give 0.
/// </summary>
public int CompareTo(ScRoundEnd _o_) {
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = winside - _o_.winside;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScRoundEnd(); }
}

}
}
