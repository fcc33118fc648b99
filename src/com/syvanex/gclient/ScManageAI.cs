/*
 * Passes a pair of ids, roleid then robotid, from the stream to ClientManager.ManageAI. unmarshal
 * reads the two ints in the same order marshal writes them. process runs with whatever values were
 * read, since _validator_ accepts every instance.
 */
using com.syvanex.io;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
public class ScManageAI : xio.Protocol
{
public const int PROTOCOL_TYPE = 1441905;





public int roleid;
public int robotid;


public ScManageAI()
{
}


public ScManageAI(int _roleid_, int _robotid_)
{
roleid = _roleid_;
robotid = _robotid_;
}


protected override void process()
{
// There is no Level.Instance check here, unlike several sibling messages, so this is dispatched
// whatever the level state.
ClientManager.ManageAI(roleid, robotid);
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
_os_.marshal(robotid);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
roleid = _os_.unmarshal_int();
robotid = _os_.unmarshal_int();
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScManageAI)
{
ScManageAI _o_ = (ScManageAI)_o1_;
if (roleid != _o_.roleid) return false;
if (robotid != _o_.robotid) return false;
return true;
}
return false;
}

public override int GetHashCode()
{
int _h_ = 0;
_h_ += roleid;
_h_ += robotid;
return _h_;
}

public override string ToString()
{
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(roleid).Append(",");
_sb_.Append(robotid).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


public int CompareTo(ScManageAI _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
// Compares roleid first and robotid only on a tie, e.g. (4,9) against (4,2) gives 7.
_c_ = roleid - _o_.roleid;
if (0 != _c_) return _c_;
_c_ = robotid - _o_.robotid;
if (0 != _c_) return _c_;
return _c_;
}



public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScManageAI();
}
}

}

}
