/*
 * Carries a map of int keys to int values. marshal writes a compact count followed by each
 * key/value pair, and unmarshal reads them back in the same order. process passes the map to
 * GlassCellManager.instance.Show when that instance exists. The nested Factory starts with an
 * empty map, so unmarshal adds into it.
 */
namespace com.syvanex.gclient {
using System.Collections.Generic;
using System;
using System.Text;
using com.syvanex.io;
using xio;


public class ScRebirthGlasses : xio.Protocol {
public const int PROTOCOL_TYPE = 1442000;

public Dictionary<int,int> glasses;
public ScRebirthGlasses() {
glasses = new Dictionary<int,int>();
}

public ScRebirthGlasses(Dictionary<int,int> _glasses_) {
glasses = _glasses_;
}

protected override void process() {
GlassCellManager manager = GlassCellManager.instance;
// With no GlassCellManager instance, the message is dropped without effect.
if (manager != null)
{
  manager.Show(glasses);
}

}

public override int getType(){
return PROTOCOL_TYPE;
}

public bool _validator_() {
return true;
}

public override OctetsStream marshal(OctetsStream _os_) {
_os_.compact_uint32(glasses.Count);
foreach (KeyValuePair<int,int> _e_ in glasses) {
_os_.marshal(_e_.Key);
_os_.marshal(_e_.Value);
}
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
// Pairs are added to whatever the map already holds, and Dictionary.Add throws if a key is
// repeated in the stream.
for(int _size_ = _os_.uncompact_uint32(); _size_ > 0; _size_--){
int _k_;
_k_= _os_.unmarshal_int();
int _v_;
_v_= _os_.unmarshal_int();
glasses.Add(_k_, _v_);
}
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScRebirthGlasses){ 
ScRebirthGlasses _o_ = (ScRebirthGlasses)_o1_;
if(!glasses.Equals(_o_.glasses)) return false;
return true;
}
return false;
}

public override int GetHashCode() {
int _h_ = 0;
_h_ += glasses.GetHashCode();
return _h_;
}

public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(glasses).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScRebirthGlasses(); }
}

}
}
