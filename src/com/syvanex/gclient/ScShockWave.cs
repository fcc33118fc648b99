/*
 * Carries a roleid, a 64-bit servertime, a map of int keys to Vec3 positions and a list of
 * TargetDamage entries. marshal writes these in that order, putting a compact count before each
 * collection, and unmarshal reads them back the same way, letting each Vec3 and TargetDamage
 * decode itself. process calls ItemModeLogic.DoShockWave first, then passes each damage entry to
 * ClientManager.HandleDamage. The nested Factory supplies empty collections for unmarshal to fill.
 */
namespace com.syvanex.gclient {
using System.Collections.Generic;
using System;
using System.Text;
using com.syvanex.io;
using xio;


public class ScShockWave : xio.Protocol {
public const int PROTOCOL_TYPE = 1441987;

public int roleid;
public Int64 servertime;
public Dictionary<int,Vec3> poses;
public List<TargetDamage> damages;
public ScShockWave() {
roleid = 0;
servertime = 0;
poses = new Dictionary<int,Vec3>();
damages = new List<TargetDamage>();
}

public ScShockWave(int _roleid_, Int64 _servertime_, Dictionary<int,Vec3> _poses_, List<TargetDamage> _damages_) {
roleid = _roleid_;
servertime = _servertime_;
poses = _poses_;
damages = _damages_;
}

protected override void process() {
ItemModeLogic.DoShockWave(roleid,poses,servertime);
// Damage entries are handled in list order only after DoShockWave returns; an empty list makes
// this loop do nothing.
foreach (var damage in damages)
{
  ClientManager.HandleDamage(damage);
}

}

public override int getType(){
return PROTOCOL_TYPE;
}

public bool _validator_() {
// Fails on the first Vec3 or TargetDamage whose own check fails, with positions checked before
// damages.
foreach (KeyValuePair<int,Vec3> _e_ in poses) {
if (!_e_.Value._validator_()) return false;
}
foreach (TargetDamage _v_ in damages) {
if (!_v_._validator_()) return false;
}
return true;
}

public override OctetsStream marshal(OctetsStream _os_) {
_os_.marshal(roleid);
_os_.marshal(servertime);
_os_.compact_uint32(poses.Count);
foreach (KeyValuePair<int,Vec3> _e_ in poses) {
_os_.marshal(_e_.Key);
_os_.marshal(_e_.Value);
}
_os_.compact_uint32(damages.Count);
foreach (TargetDamage _v_ in damages) {
_os_.marshal(_v_);
}
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
roleid= _os_.unmarshal_int();
servertime= _os_.unmarshal_long();
// The damages count is read only after every position is consumed, so the two loops cannot be
// reordered; a key repeated in the stream makes Dictionary.Add throw.
for(int _size_ = _os_.uncompact_uint32(); _size_ > 0; _size_--){
int _k_;
_k_= _os_.unmarshal_int();
Vec3 _v_;
_v_= new Vec3();
_v_.unmarshal(_os_);
poses.Add(_k_, _v_);
}
for(int _size_ = _os_.uncompact_uint32(); _size_ > 0; _size_--){
TargetDamage _v_;
_v_= new TargetDamage();
_v_.unmarshal(_os_);
damages.Add(_v_);
}
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScShockWave){ 
ScShockWave _o_ = (ScShockWave)_o1_;
if(roleid != _o_.roleid) return false;
if(servertime != _o_.servertime) return false;
if(!poses.Equals(_o_.poses)) return false;
if(!damages.Equals(_o_.damages)) return false;
return true;
}
return false;
}

public override int GetHashCode() {
int _h_ = 0;
_h_ += roleid;
_h_ += (int)servertime;
_h_ += poses.GetHashCode();
_h_ += damages.GetHashCode();
return _h_;
}

public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(roleid).Append(",");
_sb_.Append(servertime).Append(",");
_sb_.Append(poses).Append(",");
_sb_.Append(damages).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScShockWave(); }
}

}
}
