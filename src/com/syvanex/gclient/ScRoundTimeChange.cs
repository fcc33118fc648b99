/*
 * Carries addtime and remaintime as two ints, encoded and decoded in that order, and hands the
 * decoded message to ClientManager.Response. Equality and the hash use both fields. CompareTo
 * ranks by addtime before remaintime, and the nested Factory provides a zeroed instance for
 * unmarshal.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;
using xio;


public class ScRoundTimeChange : xio.Protocol {
public const int PROTOCOL_TYPE = 1442027;

public int addtime;
public int remaintime;



public ScRoundTimeChange() {
addtime = 0;
remaintime = 0;
}

public ScRoundTimeChange(int _addtime_, int _remaintime_) {
addtime = _addtime_;
remaintime = _remaintime_;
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
_os_.marshal(addtime);
_os_.marshal(remaintime);
return _os_;
}

/// <summary>
/// The reading order must mirror marshal; swapping these two lines would put addtime into
/// remaintime and the reverse.
/// </summary>
public override OctetsStream unmarshal(OctetsStream _os_){
addtime= _os_.unmarshal_int();
remaintime= _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScRoundTimeChange){ 
ScRoundTimeChange _o_ = (ScRoundTimeChange)_o1_;
if(addtime != _o_.addtime) return false;
if(remaintime != _o_.remaintime) return false;
return true;
}
return false;
}

/// <summary>
/// Sums the fields, so addtime 5 with remaintime 60 hashes to 65.
/// </summary>
public override int GetHashCode() {
int _h_ = 0;
_h_ += addtime;
_h_ += remaintime;
return _h_;
}

public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(addtime).Append(",");
_sb_.Append(remaintime).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

/// <summary>
/// A tie on addtime falls through to the remaintime difference.
/// </summary>
public int CompareTo(ScRoundTimeChange _o_) {
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = addtime - _o_.addtime;
if (0 != _c_) return _c_;
_c_ = remaintime - _o_.remaintime;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScRoundTimeChange(); }
}

}
}
