/*
 * Carries a map from int keys to SRoleSync values plus a 64-bit servertime. unmarshal reads a
 * count, then each key with an SRoleSync decoded in place, then servertime last, matching
 * marshal's order. process first calls UdpChannel.instance.RefreshTime. It then forwards the
 * message to ClientManager.RoleStatusSync, but only while a Level instance exists and is not
 * disposed.
 */
namespace com.syvanex.gclient {
using System.Collections.Generic;
using System;
using System.Text;
using com.syvanex.io;
using xio;


public class ScRoleStatusSync : xio.Protocol {
public const int PROTOCOL_TYPE = 1441895;

public Dictionary<int,SRoleSync> rolestatuses;
public Int64 servertime;
public ScRoleStatusSync() {
rolestatuses = new Dictionary<int,SRoleSync>();
servertime = 0;
}

public ScRoleStatusSync(Dictionary<int,SRoleSync> _rolestatuses_, Int64 _servertime_) {
rolestatuses = _rolestatuses_;
servertime = _servertime_;
}

protected override void process() {
// Runs ahead of the level check, so the time is refreshed even when the sync itself is skipped.
UdpChannel.instance.RefreshTime();
if(Level.Instance != null && !Level.Instance.disposed)   {
ClientManager.RoleStatusSync(this);
}

}

public override int getType(){
return PROTOCOL_TYPE;
}

public bool _validator_() {
// Fails as soon as any SRoleSync value fails its own check; an empty map passes.
foreach (KeyValuePair<int,SRoleSync> _e_ in rolestatuses) {
if (!_e_.Value._validator_()) return false;
}
return true;
}

public override OctetsStream marshal(OctetsStream _os_) {
_os_.compact_uint32(rolestatuses.Count);
foreach (KeyValuePair<int,SRoleSync> _e_ in rolestatuses) {
_os_.marshal(_e_.Key);
_os_.marshal(_e_.Value);
}
_os_.marshal(servertime);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
// Each value gets a fresh SRoleSync that decodes itself from the stream, and a key repeated in the
// stream makes Dictionary.Add throw.
for(int _size_ = _os_.uncompact_uint32(); _size_ > 0; _size_--){
int _k_;
_k_= _os_.unmarshal_int();
SRoleSync _v_;
_v_= new SRoleSync();
_v_.unmarshal(_os_);
rolestatuses.Add(_k_, _v_);
}
servertime= _os_.unmarshal_long();
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScRoleStatusSync){ 
ScRoleStatusSync _o_ = (ScRoleStatusSync)_o1_;
if(!rolestatuses.Equals(_o_.rolestatuses)) return false;
if(servertime != _o_.servertime) return false;
return true;
}
return false;
}

public override int GetHashCode() {
int _h_ = 0;
_h_ += rolestatuses.GetHashCode();
// In the default unchecked context, the cast keeps only the low 32 bits of servertime.
_h_ += (int)servertime;
return _h_;
}

public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(rolestatuses).Append(",");
_sb_.Append(servertime).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScRoleStatusSync(); }
}

}
}
