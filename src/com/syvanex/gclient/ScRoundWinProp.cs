/*
 * Carries a list of ints named props, sent as a compact count followed by each int in order and
 * read back the same way. process hands the decoded message to ClientManager.Response. The nested
 * Factory creates the empty list that unmarshal appends to, so a freshly created instance decodes
 * to exactly the sent elements.
 */
namespace com.syvanex.gclient {
using System.Collections.Generic;
using System;
using System.Text;
using com.syvanex.io;
using xio;


public class ScRoundWinProp : xio.Protocol {
public const int PROTOCOL_TYPE = 1442015;

public List<int> props;
public ScRoundWinProp() {
props = new List<int>();
}

/// <summary>
/// The passed list is stored by reference, not copied.
/// </summary>
public ScRoundWinProp(List<int> _props_) {
props = _props_;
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
_os_.compact_uint32(props.Count);
foreach (System.Int32 _v_ in props) {
_os_.marshal(_v_);
}
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
// A count of zero skips the loop and leaves props empty.
for(int _size_ = _os_.uncompact_uint32(); _size_ > 0; _size_--){
System.Int32 _v_;
_v_= _os_.unmarshal_int();
props.Add(_v_);
}
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScRoundWinProp){ 
ScRoundWinProp _o_ = (ScRoundWinProp)_o1_;
if(!props.Equals(_o_.props)) return false;
return true;
}
return false;
}

public override int GetHashCode() {
int _h_ = 0;
_h_ += props.GetHashCode();
return _h_;
}

public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(props).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScRoundWinProp(); }
}

}
}
