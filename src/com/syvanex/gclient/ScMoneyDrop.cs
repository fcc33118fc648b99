/*
 * Announces a money drop. The stream carries five ints followed by a Vec3 position, and process
 * converts the position with BeanConverter.toVector3 before calling ClientManager.MoneyDrop.
 * process passes the position before killerid, killerside and timeout, which is a different order
 * from the wire layout. The message is ignored unless a Level exists and is not disposed.
 */
using com.syvanex.io;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
public class ScMoneyDrop : xio.Protocol
{
public const int PROTOCOL_TYPE = 1441930;





public int dropid;
public int money;
public int killerid;
public int killerside;
public int timeout;
public Vec3 pos;


public ScMoneyDrop()
{
// pos is allocated here because unmarshal fills it in place. A Factory-built instance without it
// would throw on pos.unmarshal.
pos = new Vec3();
}


public ScMoneyDrop(int _dropid_, int _money_, int _killerid_, int _killerside_, int _timeout_, Vec3 _pos_)
{
dropid = _dropid_;
money = _money_;
killerid = _killerid_;
killerside = _killerside_;
timeout = _timeout_;
pos = _pos_;
}


protected override void process()
{
// With no level, or a disposed one, the drop is discarded and not retried.
if (Level.Instance != null && Level.Instance.disposed == false)
	ClientManager.MoneyDrop(dropid, money, BeanConverter.toVector3(pos), killerid, killerside, timeout);
}

public override int getType()
{
return PROTOCOL_TYPE;
}

public bool _validator_()
{
// Only the position has its own validator. The int fields accept any value, including zero or
// negative money.
if (!pos._validator_()) return false;
return true;
}

public override OctetsStream marshal(OctetsStream _os_)
{
_os_.marshal(dropid);
_os_.marshal(money);
_os_.marshal(killerid);
_os_.marshal(killerside);
_os_.marshal(timeout);
_os_.marshal(pos);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
dropid = _os_.unmarshal_int();
money = _os_.unmarshal_int();
killerid = _os_.unmarshal_int();
killerside = _os_.unmarshal_int();
timeout = _os_.unmarshal_int();
// Reads into the existing Vec3 instead of replacing it, matching the marshal(pos) call that comes
// last in marshal.
pos.unmarshal(_os_);
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScMoneyDrop)
{
ScMoneyDrop _o_ = (ScMoneyDrop)_o1_;
if (dropid != _o_.dropid) return false;
if (money != _o_.money) return false;
if (killerid != _o_.killerid) return false;
if (killerside != _o_.killerside) return false;
if (timeout != _o_.timeout) return false;
if (!pos.Equals(_o_.pos)) return false;
return true;
}
return false;
}

public override int GetHashCode()
{
int _h_ = 0;
_h_ += dropid;
_h_ += money;
_h_ += killerid;
_h_ += killerside;
_h_ += timeout;
_h_ += pos.GetHashCode();
return _h_;
}

public override string ToString()
{
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(dropid).Append(",");
_sb_.Append(money).Append(",");
_sb_.Append(killerid).Append(",");
_sb_.Append(killerside).Append(",");
_sb_.Append(timeout).Append(",");
_sb_.Append(pos).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


public int CompareTo(ScMoneyDrop _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = dropid - _o_.dropid;
if (0 != _c_) return _c_;
_c_ = money - _o_.money;
if (0 != _c_) return _c_;
_c_ = killerid - _o_.killerid;
if (0 != _c_) return _c_;
_c_ = killerside - _o_.killerside;
if (0 != _c_) return _c_;
_c_ = timeout - _o_.timeout;
if (0 != _c_) return _c_;
// The ints are compared by difference in field order, and pos breaks the tie only when all five
// match.
_c_ = pos.CompareTo(_o_.pos);
if (0 != _c_) return _c_;
return _c_;
}



public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScMoneyDrop();
}
}

}

}
