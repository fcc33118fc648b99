/*
 * Updates which target a monster is after, together with its current position and rotation.
 * unmarshal reads an int, a Vec3, a Vec4 and two ints. process passes the instance to
 * ClientManager.Response while a live Level exists.
 */
using com.syvanex.io;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
// 更新怪物攻击目标
public class ScMonsterTarget : xio.Protocol
{
public const int PROTOCOL_TYPE = 1441972;





public int monsterid;
public Vec3 pos;
public Vec4 quat;
public int targetid;
public int realtargetid;


public ScMonsterTarget()
{
// The vectors are created here so that unmarshal can read into them. The constructor that takes
// arguments stores the caller's objects instead.
pos = new Vec3();
quat = new Vec4();
}


public ScMonsterTarget(int _monsterid_, Vec3 _pos_, Vec4 _quat_, int _targetid_, int _realtargetid_)
{
monsterid = _monsterid_;
pos = _pos_;
quat = _quat_;
targetid = _targetid_;
realtargetid = _realtargetid_;
}


protected override void process()
{
// If no level is loaded, or it is disposed, the update is silently discarded.
if (Level.Instance != null && Level.Instance.disposed == false)
	ClientManager.Response(this);
}

public override int getType()
{
return PROTOCOL_TYPE;
}

public bool _validator_()
{
// Validity depends only on the two vectors.
if (!pos._validator_()) return false;
if (!quat._validator_()) return false;
return true;
}

public override OctetsStream marshal(OctetsStream _os_)
{
_os_.marshal(monsterid);
_os_.marshal(pos);
_os_.marshal(quat);
_os_.marshal(targetid);
_os_.marshal(realtargetid);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
monsterid = _os_.unmarshal_int();
pos.unmarshal(_os_);
// quat follows pos directly, and reordering these reads against marshal would shift every later
// field.
quat.unmarshal(_os_);
targetid = _os_.unmarshal_int();
realtargetid = _os_.unmarshal_int();
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScMonsterTarget)
{
ScMonsterTarget _o_ = (ScMonsterTarget)_o1_;
if (monsterid != _o_.monsterid) return false;
if (!pos.Equals(_o_.pos)) return false;
if (!quat.Equals(_o_.quat)) return false;
if (targetid != _o_.targetid) return false;
if (realtargetid != _o_.realtargetid) return false;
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
_h_ += targetid;
_h_ += realtargetid;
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
_sb_.Append(realtargetid).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


public int CompareTo(ScMonsterTarget _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = monsterid - _o_.monsterid;
if (0 != _c_) return _c_;
// After a monsterid tie, the vector fields are compared through their own CompareTo. Then targetid
// and realtargetid are compared by difference, e.g. targets 8 and 5 give 3.
_c_ = pos.CompareTo(_o_.pos);
if (0 != _c_) return _c_;
_c_ = quat.CompareTo(_o_.quat);
if (0 != _c_) return _c_;
_c_ = targetid - _o_.targetid;
if (0 != _c_) return _c_;
_c_ = realtargetid - _o_.realtargetid;
if (0 != _c_) return _c_;
return _c_;
}



public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScMonsterTarget();
}
}

}

}
