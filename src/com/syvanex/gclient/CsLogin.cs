/*
 * Defines the login message, type 1441893, which carries a token as raw bytes, a user name and a
 * role id. marshal writes the token as Octets, the name as a UTF-16 string and the role id as an
 * int. unmarshal reads them back with the same encoding and in the same order. ToString shows only
 * sizes, never the token or the name. This message has no CompareTo.
 */
using com.syvanex.io;
using System.Text;
using System;
using xio;
using com.syvanex.gclient;

namespace com.syvanex.gclient
{
/**
 * 客户端登陆
 */
public class CsLogin : Protocol 
{
	public const int PROTOCOL_TYPE = 1441893;

	
	public Octets token;
	
	public string username;
	
	public int roleid;
	
	// 对象初始化
	public CsLogin()
	{
		// Both start non-null because Equals, GetHashCode and ToString call members on them
		// directly.
		token = new Octets();
		username = string.Empty;
	}

	public CsLogin(Octets _token_, string _username_, int _roleid_)
	{
		this.token = _token_;
		this.username = _username_;
		this.roleid = _roleid_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1441893;
	}
	
	public bool _validator_()
	{
        return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.token);
		_os_.marshal(this.username, "utf-16");
		_os_.marshal(this.roleid);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.token = _os_.unmarshal_Octets();
			this.username = _os_.unmarshal_String("utf-16");
			this.roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsLogin)
		{
			CsLogin _o_ = (CsLogin)_o1_;
			if (!token.Equals(_o_.token)) return false;
			if (!username.Equals(_o_.username)) return false;
			if (roleid != _o_.roleid) return false;
			return true;
		}
	
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += token.GetHashCode();
		_h_ += username.GetHashCode();
		_h_ += roleid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// A 16-byte token, a 5-character name and role 42 print as (B16,T5,42,).
		_sb_.Append("B").Append(token.size()).Append(",");
		_sb_.Append("T").Append(username.Length).Append(",");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	  public class Factory : IFactory 
	  {
		 public Factory()
		 {
		 }

		 public Protocol Create()
		 { 
			return new CsLogin(); 
		 }
	  }
}

}
