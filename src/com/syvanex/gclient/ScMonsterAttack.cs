/*
 * Describes one monster attack. It carries the monster id, its Vec3 position and Vec4 rotation,
 * three lists of target ids, hp damage and ac damage, then the skill id, the target position and
 * the attack index. Each list goes on the stream as a compact uint32 count followed by its
 * elements, and unmarshal reads them back in the same sequence. process forwards the whole
 * instance to ClientManager.Response only while a live Level exists.
 */
using com.syvanex.io;
using System.Text;
using System.Collections.Generic;
using xio;

namespace com.syvanex.gclient
{
// 怪物单体攻击
public class ScMonsterAttack : xio.Protocol
{
public const int PROTOCOL_TYPE = 1441974;





public int monsterid;
public Vec3 pos;
public Vec4 quat;
/// <summary>
/// Nothing here keeps the three lists the same length, and marshal writes each list with its own
/// count.
/// </summary>
public List<int> targetid;
public List<float> hpdamage;
public List<int> acdamage;
public int skillid;
public Vec3 targetpos;
public int attackindex;


public ScMonsterAttack()
{
// Every reference field is allocated so unmarshal can fill the vectors in place and Add to the
// lists.
pos = new Vec3();
quat = new Vec4();
targetid = new List<int>();
hpdamage = new List<float>();
acdamage = new List<int>();
targetpos = new Vec3();
}


public ScMonsterAttack(int _monsterid_, Vec3 _pos_, Vec4 _quat_, List<int> _targetid_, List<float> _hpdamage_, List<int> _acdamage_, int _skillid_, Vec3 _targetpos_, int _attackindex_)
{
monsterid = _monsterid_;
pos = _pos_;
quat = _quat_;
targetid = _targetid_;
hpdamage = _hpdamage_;
acdamage = _acdamage_;
skillid = _skillid_;
targetpos = _targetpos_;
attackindex = _attackindex_;
}


protected override void process()
{
if (Level.Instance != null && Level.Instance.disposed == false)
	ClientManager.Response(this);
}

public override int getType()
{
return PROTOCOL_TYPE;
}

public bool _validator_()
{
if (!pos._validator_()) return false;
if (!quat._validator_()) return false;
if (!targetpos._validator_()) return false;
return true;
}

public override OctetsStream marshal(OctetsStream _os_)
{
_os_.marshal(monsterid);
_os_.marshal(pos);
_os_.marshal(quat);
// The count prefix tells the reader how many elements follow, e.g. targets [7, 9] write a count of
// 2, then 7 and 9.
_os_.compact_uint32(targetid.Count);
foreach (System.Int32 _v_ in targetid)
{
_os_.marshal(_v_);
}
_os_.compact_uint32(hpdamage.Count);
foreach (System.Single _v_ in hpdamage)
{
_os_.marshal(_v_);
}
_os_.compact_uint32(acdamage.Count);
foreach (System.Int32 _v_ in acdamage)
{
_os_.marshal(_v_);
}
_os_.marshal(skillid);
_os_.marshal(targetpos);
_os_.marshal(attackindex);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
monsterid = _os_.unmarshal_int();
pos.unmarshal(_os_);
quat.unmarshal(_os_);
{
// unmarshal appends to the lists without clearing them, so it expects a fresh instance such as one
// from Factory. A count of zero leaves the list empty.
int size = _os_.uncompact_uint32();
while (size-- > 0)
{
int _v_;
_v_ = _os_.unmarshal_int();
targetid.Add(_v_);
}
}
{
// Each scoped block lets the name size be reused for that list's own count.
int size = _os_.uncompact_uint32();
while (size-- > 0)
{
float _v_;
_v_ = _os_.unmarshal_float();
hpdamage.Add(_v_);
}
}
{
int size = _os_.uncompact_uint32();
while (size-- > 0)
{
int _v_;
_v_ = _os_.unmarshal_int();
acdamage.Add(_v_);
}
}
// These three fields follow the lists, so every list must be read fully before skillid or the
// stream position is off.
skillid = _os_.unmarshal_int();
targetpos.unmarshal(_os_);
attackindex = _os_.unmarshal_int();
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScMonsterAttack)
{
ScMonsterAttack _o_ = (ScMonsterAttack)_o1_;
if (monsterid != _o_.monsterid) return false;
if (!pos.Equals(_o_.pos)) return false;
if (!quat.Equals(_o_.quat)) return false;
if (!targetid.Equals(_o_.targetid)) return false;
if (!hpdamage.Equals(_o_.hpdamage)) return false;
if (!acdamage.Equals(_o_.acdamage)) return false;
if (skillid != _o_.skillid) return false;
if (!targetpos.Equals(_o_.targetpos)) return false;
if (attackindex != _o_.attackindex) return false;
return true;
}
return false;
}

public override int GetHashCode()
{
int _h_ = 0;
_h_ += monsterid;
_h_ += pos.GetHashCode();
_h_ += quat.GetHashCode();
_h_ += targetid.GetHashCode();
_h_ += hpdamage.GetHashCode();
_h_ += acdamage.GetHashCode();
_h_ += skillid;
_h_ += targetpos.GetHashCode();
_h_ += attackindex;
return _h_;
}

public override string ToString()
{
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(monsterid).Append(",");
_sb_.Append(pos).Append(",");
_sb_.Append(quat).Append(",");
_sb_.Append(targetid).Append(",");
_sb_.Append(hpdamage).Append(",");
_sb_.Append(acdamage).Append(",");
_sb_.Append(skillid).Append(",");
_sb_.Append(targetpos).Append(",");
_sb_.Append(attackindex).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScMonsterAttack();
}
}

}

}
