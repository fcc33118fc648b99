/*
 * Carries one int, remaintime, with the same single-field layout as ScRoundPrepare but a different
 * type constant. process calls ClientManager.RoundStart with remaintime and true, without checking
 * Level.Instance. The nested Factory gives unmarshal a zeroed instance to fill.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;
using xio;


public class ScRoundStart : xio.Protocol {
public const int PROTOCOL_TYPE = 1441919;

public int remaintime;



public ScRoundStart() {
remaintime = 0;
}

public ScRoundStart(int _remaintime_) {
remaintime = _remaintime_;
}

protected override void process() {
// The flag passed here is fixed at true for every ScRoundStart received.
ClientManager.RoundStart(remaintime, true);
}

public override int getType(){
return PROTOCOL_TYPE;
}

public bool _validator_() {
return true;
}

public override OctetsStream marshal(OctetsStream _os_) {
_os_.marshal(remaintime);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
remaintime= _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScRoundStart){ 
ScRoundStart _o_ = (ScRoundStart)_o1_;
if(remaintime != _o_.remaintime) return false;
return true;
}
return false;
}

public override int GetHashCode() {
int _h_ = 0;
_h_ += remaintime;
return _h_;
}

public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(remaintime).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

/// <summary>
/// Uses the same difference-based ordering as the other single-field messages, so 10 against 10
/// gives 0.
/// </summary>
public int CompareTo(ScRoundStart _o_) {
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = remaintime - _o_.remaintime;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScRoundStart(); }
}

}
}
