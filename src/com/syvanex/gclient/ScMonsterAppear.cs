/*
 * Reports a monster's id, target and model along with its current and full hp and ac. process
 * hands the whole instance to ClientManager.Response with no level check. unmarshal reads seven
 * fields in the exact order marshal writes them: three ints, a float, an int, a float and an int.
 */
using com.syvanex.io;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
public class ScMonsterAppear : xio.Protocol
{
public const int PROTOCOL_TYPE = 1442003;





public int monsterid;
public int targetid;
public int modelid;
public float hp;
public int ac;
public float fullhp;
public int fullac;


/// <summary>
/// There are no reference-type fields, so the empty constructor has nothing to allocate before
/// unmarshal.
/// </summary>
public ScMonsterAppear()
{
}


public ScMonsterAppear(int _monsterid_, int _targetid_, int _modelid_, float _hp_, int _ac_, float _fullhp_, int _fullac_)
{
monsterid = _monsterid_;
targetid = _targetid_;
modelid = _modelid_;
hp = _hp_;
ac = _ac_;
fullhp = _fullhp_;
fullac = _fullac_;
}


protected override void process()
{
ClientManager.Response(this);
}

public override int getType()
{
return PROTOCOL_TYPE;
}

public bool _validator_()
{
return true;
}

public override OctetsStream marshal(OctetsStream _os_)
{
_os_.marshal(monsterid);
_os_.marshal(targetid);
_os_.marshal(modelid);
_os_.marshal(hp);
_os_.marshal(ac);
_os_.marshal(fullhp);
_os_.marshal(fullac);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
monsterid = _os_.unmarshal_int();
targetid = _os_.unmarshal_int();
modelid = _os_.unmarshal_int();
// hp and fullhp are floats while ac and fullac are ints. Each read must match the type written at
// that position.
hp = _os_.unmarshal_float();
ac = _os_.unmarshal_int();
fullhp = _os_.unmarshal_float();
fullac = _os_.unmarshal_int();
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScMonsterAppear)
{
ScMonsterAppear _o_ = (ScMonsterAppear)_o1_;
if (monsterid != _o_.monsterid) return false;
if (targetid != _o_.targetid) return false;
if (modelid != _o_.modelid) return false;
if (hp != _o_.hp) return false;
if (ac != _o_.ac) return false;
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
_h_ += targetid;
_h_ += modelid;
// Float fields are truncated to int before adding, e.g. hp 12.9 contributes 12.
_h_ += (int)hp;
_h_ += ac;
_h_ += (int)fullhp;
_h_ += fullac;
return _h_;
}

public override string ToString()
{
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(monsterid).Append(",");
_sb_.Append(targetid).Append(",");
_sb_.Append(modelid).Append(",");
_sb_.Append(hp).Append(",");
_sb_.Append(ac).Append(",");
_sb_.Append(fullhp).Append(",");
_sb_.Append(fullac).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


/// <summary>
/// Produces the blank instance that unmarshal fills in.
/// </summary>
public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScMonsterAppear();
}
}

}

}
