/*
 * Carries one integer result code from the stream to RoomServer. A Factory builds an empty
 * instance, unmarshal reads retcode as a single int, and process hands the whole object to
 * RoomServer.Instance.OnLoginRet. marshal writes that same single value.
 */
using com.syvanex.io;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
public class ScLoginRet : xio.Protocol
{
public const int PROTOCOL_TYPE = 1441894;

/// <summary>
/// Named values 0 to 3. Nothing shown compares retcode to them, so OnLoginRet gets whatever int
/// arrived.
/// </summary>
public const int JOIN_SUCCESS = 0;
public const int JOIN_PASSWORD_ERROR = 1;
public const int JOIN_NOUSER_ERROR = 2;
public const int JOIN_ALREADY = 3;



public int retcode;


public ScLoginRet()
{
}


public ScLoginRet(int _retcode_)
{
retcode = _retcode_;
}


protected override void process()
{
RoomServer.Instance.OnLoginRet(this);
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
_os_.marshal(retcode);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_)
{
retcode = _os_.unmarshal_int();
return _os_;
}


public override bool Equals(object _o1_)
{
if (_o1_ == this) return true;
if (_o1_ is ScLoginRet)
{
ScLoginRet _o_ = (ScLoginRet)_o1_;
if (retcode != _o_.retcode) return false;
return true;
}
return false;
}

public override int GetHashCode()
{
int _h_ = 0;
_h_ += retcode;
return _h_;
}

public override string ToString()
{
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(retcode).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}


public int CompareTo(ScLoginRet _o_)
{
if (_o_ == this) return 0;
int _c_ = 0;
// Ordering is by plain difference, e.g. retcode 3 against 1 gives 2.
_c_ = retcode - _o_.retcode;
if (0 != _c_) return _c_;
return _c_;
}



public class Factory : IFactory
{
public Factory(){}
public xio.Protocol Create()
{
return new ScLoginRet();
}
}

}

}
