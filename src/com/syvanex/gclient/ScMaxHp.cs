/*
 * Delivers a new full-hp value for one role id to ClientManager.MaxHP. unmarshal reads an int id
 * and then a float, and process forwards both.
 */
using com.syvanex.io;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
// 更新怪物满血量
public class ScMaxHp : xio.Protocol
{
public const int PROTOCOL_TYPE = 1442010;





public int roleid;
public float fullhp;


public ScMaxHp()
{
}


public ScMaxHp(int _roleid_, float _fullhp_)
{
roleid = _roleid_;
fullhp = _fullhp_;
}


protected override void process()
{
ClientManager.MaxHP(roleid, fullhp);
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
_os_.marshal(roleid);
_os_.marshal(fullhp);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
roleid = _os_.unmarshal_int();
// Must stay a float read to match marshal's float write of fullhp.
fullhp = _os_.unmarshal_float();
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScMaxHp)
{
ScMaxHp _o_ = (ScMaxHp)_o1_;
if (roleid != _o_.roleid) return false;
if (fullhp != _o_.fullhp) return false;
return true;
}
return false;
}

public override int GetHashCode()
{
int _h_ = 0;
_h_ += roleid;
// The float is truncated toward zero for hashing, e.g. 99.7 adds 99, so values that differ only in
// the fraction hash alike.
_h_ += (int)fullhp;
return _h_;
}

public override string ToString()
{
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(roleid).Append(",");
_sb_.Append(fullhp).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScMaxHp();
}
}

}

}
