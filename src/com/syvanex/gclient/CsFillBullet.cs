/*
 * Defines a protocol message with type code 1441934 that carries a single role id. marshal writes
 * the id as one int, and unmarshal reads it back from the same position. The nested Factory
 * supplies an empty instance for the decoding side to fill. Equals, GetHashCode and CompareTo all
 * work on that one id.
 */
using com.syvanex.io;
using System.Text;
using System;
using xio;
using com.syvanex.gclient;

namespace com.syvanex.gclient
{
/**
 * 客户端info同步
 */
public class CsFillBullet : Protocol 
{
	public const int PROTOCOL_TYPE = 1441934;

	
	public int roleid;
	
	// 对象初始化
	public CsFillBullet()
	{
		
	}

	public CsFillBullet(int _roleid_)
	{
		this.roleid = _roleid_;
	}

	protected override void process() 
	{
	}
	
	/// <summary>
	/// Returns the same literal as PROTOCOL_TYPE, so the two must be changed together.
	/// </summary>
	public override int getType()
	{
		return 1441934;
	}
	
	public bool _validator_()
	{
        return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.roleid);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsFillBullet)
		{
			CsFillBullet _o_ = (CsFillBullet)_o1_;
			if (roleid != _o_.roleid) return false;
			return true;
		}
	
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	/// <summary>
	/// Orders by the difference of the role ids: 10 against 4 gives 6, and equal ids give 0.
	/// </summary>
	public int CompareTo(CsFillBullet _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
	  public class Factory : IFactory 
	  {
		 public Factory()
		 {
		 }

		 public Protocol Create()
		 { 
			return new CsFillBullet(); 
		 }
	  }
}

}
