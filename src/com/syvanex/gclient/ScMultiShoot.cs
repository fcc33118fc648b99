/*
 * Reports one shooter's several shots as a list of ShootDamage entries, and passes the shooter id
 * and that list to ClientManager.MultiShoot. The list is written as a compact count followed by
 * each entry, and the shooter id comes after it on the stream.
 */
using com.syvanex.io;
using System.Text;
using System.Collections.Generic;
using xio;

namespace com.syvanex.gclient
{
// 玩家多重射击
public class ScMultiShoot : xio.Protocol
{
public const int PROTOCOL_TYPE = 1441900;





public List<ShootDamage> shoots;
public int shooterid;


public ScMultiShoot()
{
shoots = new List<ShootDamage>();
}


public ScMultiShoot(List<ShootDamage> _shoots_, int _shooterid_)
{
shoots = _shoots_;
shooterid = _shooterid_;
}


protected override void process()
{
ClientManager.MultiShoot(shooterid, shoots);
}

public override int getType()
{
return PROTOCOL_TYPE;
}

public bool _validator_()
{
// Fails as soon as any single ShootDamage reports invalid. An empty list is valid.
foreach (ShootDamage _v_ in shoots)
		if (!_v_._validator_()) return false;
return true;
}

public override OctetsStream marshal(OctetsStream _os_)
{
_os_.compact_uint32(shoots.Count);
foreach (ShootDamage _v_ in shoots)
{
_os_.marshal(_v_);
}
_os_.marshal(shooterid);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
{
int size = _os_.uncompact_uint32();
while (size-- > 0)
{
// Each entry gets a new ShootDamage that reads itself from the stream and is then appended to the
// existing list. So unmarshal expects the empty list made by the default constructor.
ShootDamage _v_ = new ShootDamage();
_v_.unmarshal(_os_);
shoots.Add(_v_);
}
}
shooterid = _os_.unmarshal_int();
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScMultiShoot)
{
ScMultiShoot _o_ = (ScMultiShoot)_o1_;
if (!shoots.Equals(_o_.shoots)) return false;
if (shooterid != _o_.shooterid) return false;
return true;
}
return false;
}

public override int GetHashCode()
{
int _h_ = 0;
_h_ += shoots.GetHashCode();
_h_ += shooterid;
return _h_;
}

public override string ToString()
{
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(shoots).Append(",");
_sb_.Append(shooterid).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScMultiShoot();
}
}

}

}
