/*
 * Carries one int, remaintime, written and read as a single field. process hands it directly to
 * ClientManager.RoundPrepare, with no check on Level.Instance. Equality, hashing, the text form
 * and ordering all use remaintime alone, and the nested Factory makes the zeroed instance that
 * unmarshal fills.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;
using xio;


public class ScRoundPrepare : xio.Protocol {
public const int PROTOCOL_TYPE = 1441939;

public int remaintime;



public ScRoundPrepare() {
remaintime = 0;
}

public ScRoundPrepare(int _remaintime_) {
remaintime = _remaintime_;
}

protected override void process() {
ClientManager.RoundPrepare(remaintime);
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
if(_o1_ is ScRoundPrepare){ 
ScRoundPrepare _o_ = (ScRoundPrepare)_o1_;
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
/// Gives this remaintime minus the other's, e.g. 30 against 45 gives -15, so smaller values sort
/// first.
/// </summary>
public int CompareTo(ScRoundPrepare _o_) {
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = remaintime - _o_.remaintime;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScRoundPrepare(); }
}

}
}
