/*
 * Names one monster by id for ClientManager.Response, carrying nothing but that int. process
 * dispatches it without checking Level.Instance.
 */
using com.syvanex.io;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
// 隐身
public class ScMonsterHide : xio.Protocol
{
public const int PROTOCOL_TYPE = 1442002;





public int monsterid;


public ScMonsterHide()
{
}


public ScMonsterHide(int _monsterid_)
{
monsterid = _monsterid_;
}


protected override void process()
{
ClientManager.Response(this);
}

public override int getType()
{
return PROTOCOL_TYPE;
}

/// <summary>
/// Always valid, since a single int has no structure to check.
/// </summary>
public bool _validator_()
{
return true;
}

public override OctetsStream marshal(OctetsStream _os_)
{
_os_.marshal(monsterid);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
// The whole payload is this one int, read the same way marshal writes it.
monsterid = _os_.unmarshal_int();
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScMonsterHide)
{
ScMonsterHide _o_ = (ScMonsterHide)_o1_;
if (monsterid != _o_.monsterid) return false;
return true;
}
return false;
}

public override int GetHashCode()
{
int _h_ = 0;
_h_ += monsterid;
return _h_;
}

public override string ToString()
{
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(monsterid).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


public int CompareTo(ScMonsterHide _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
// Ordering is by id difference, e.g. monster 10 against 4 gives 6.
_c_ = monsterid - _o_.monsterid;
if (0 != _c_) return _c_;
return _c_;
}



/// <summary>
/// Builds the empty instance that the protocol layer fills through unmarshal.
/// </summary>
public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScMonsterHide();
}
}

}

}
