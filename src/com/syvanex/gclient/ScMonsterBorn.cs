/*
 * Carries a new monster's id, position, rotation and model, its current and full hp and ac, and
 * two target ids. While a live Level exists, process hands the instance to ClientManager.Response.
 * marshal and unmarshal walk the ten fields in one fixed order and fill the Vec3 and Vec4 in
 * place, so both methods must change together when a field is added.
 */
using com.syvanex.io;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
// 添加怪物
public class ScMonsterBorn : xio.Protocol
{
public const int PROTOCOL_TYPE = 1441971;





public int monsterid;
public Vec3 pos;
public Vec4 quat;
public int modelid;
public float hp;
public int ac;
/// <summary>
/// targetid and realtargetid are kept as two separate ints, and this code does not relate them.
/// </summary>
public int targetid;
public int realtargetid;
public float fullhp;
public int fullac;


public ScMonsterBorn()
{
// Allocated up front because unmarshal calls pos.unmarshal and quat.unmarshal on these objects
// rather than creating new ones.
pos = new Vec3();
quat = new Vec4();
}


public ScMonsterBorn(int _monsterid_, Vec3 _pos_, Vec4 _quat_, int _modelid_, float _hp_, int _ac_, int _targetid_, int _realtargetid_, float _fullhp_, int _fullac_)
{
monsterid = _monsterid_;
pos = _pos_;
quat = _quat_;
modelid = _modelid_;
hp = _hp_;
ac = _ac_;
targetid = _targetid_;
realtargetid = _realtargetid_;
fullhp = _fullhp_;
fullac = _fullac_;
}


protected override void process()
{
// Outside a live level the spawn is dropped and not retried later.
if (Level.Instance != null && Level.Instance.disposed == false)
	ClientManager.Response(this);
}

public override int getType()
{
return PROTOCOL_TYPE;
}

public bool _validator_()
{
// Only the two vector fields are checked. hp, ac and the ids pass with any value.
if (!pos._validator_()) return false;
if (!quat._validator_()) return false;
return true;
}

public override OctetsStream marshal(OctetsStream _os_)
{
_os_.marshal(monsterid);
_os_.marshal(pos);
_os_.marshal(quat);
_os_.marshal(modelid);
_os_.marshal(hp);
_os_.marshal(ac);
_os_.marshal(targetid);
_os_.marshal(realtargetid);
_os_.marshal(fullhp);
_os_.marshal(fullac);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
monsterid = _os_.unmarshal_int();
pos.unmarshal(_os_);
quat.unmarshal(_os_);
modelid = _os_.unmarshal_int();
// Floats and ints alternate here: hp and fullhp are read as floats and the rest as ints.
hp = _os_.unmarshal_float();
ac = _os_.unmarshal_int();
targetid = _os_.unmarshal_int();
realtargetid = _os_.unmarshal_int();
fullhp = _os_.unmarshal_float();
fullac = _os_.unmarshal_int();
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScMonsterBorn)
{
ScMonsterBorn _o_ = (ScMonsterBorn)_o1_;
if (monsterid != _o_.monsterid) return false;
if (!pos.Equals(_o_.pos)) return false;
if (!quat.Equals(_o_.quat)) return false;
if (modelid != _o_.modelid) return false;
if (hp != _o_.hp) return false;
if (ac != _o_.ac) return false;
if (targetid != _o_.targetid) return false;
if (realtargetid != _o_.realtargetid) return false;
if (fullhp != _o_.fullhp) return false;
if (fullac != _o_.fullac) return false;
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
_h_ += modelid;
// Float hp is truncated before summing, e.g. 250.5 adds 250.
_h_ += (int)hp;
_h_ += ac;
_h_ += targetid;
_h_ += realtargetid;
_h_ += (int)fullhp;
_h_ += fullac;
return _h_;
}

public override string ToString()
{
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(monsterid).Append(",");
_sb_.Append(pos).Append(",");
_sb_.Append(quat).Append(",");
_sb_.Append(modelid).Append(",");
_sb_.Append(hp).Append(",");
_sb_.Append(ac).Append(",");
_sb_.Append(targetid).Append(",");
_sb_.Append(realtargetid).Append(",");
_sb_.Append(fullhp).Append(",");
_sb_.Append(fullac).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScMonsterBorn();
}
}

}

}
