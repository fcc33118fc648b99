/*
 * Carries a list of int ids, encoded as a compact count followed by each int in list order and
 * decoded the same way into the list. process passes the decoded message to
 * ClientManager.Response. The nested Factory supplies an empty list for unmarshal to append to.
 */
namespace com.syvanex.gclient {
using System.Collections.Generic;
using System;
using System.Text;
using com.syvanex.io;
using xio;


public class ScRolesInRoom : xio.Protocol {
public const int PROTOCOL_TYPE = 1442029;

public List<int> roles;
public ScRolesInRoom() {
roles = new List<int>();
}

/// <summary>
/// Keeps the caller's list reference, so later changes to that list change what marshal sends.
/// </summary>
public ScRolesInRoom(List<int> _roles_) {
roles = _roles_;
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
_os_.compact_uint32(roles.Count);
foreach (System.Int32 _v_ in roles) {
_os_.marshal(_v_);
}
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
// The count is read once before the loop, and values are appended after any already present.
for(int _size_ = _os_.uncompact_uint32(); _size_ > 0; _size_--){
System.Int32 _v_;
_v_= _os_.unmarshal_int();
roles.Add(_v_);
}
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScRolesInRoom){ 
ScRolesInRoom _o_ = (ScRolesInRoom)_o1_;
if(!roles.Equals(_o_.roles)) return false;
return true;
}
return false;
}

public override int GetHashCode() {
int _h_ = 0;
_h_ += roles.GetHashCode();
return _h_;
}

public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(roles).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScRolesInRoom(); }
}

}
}
