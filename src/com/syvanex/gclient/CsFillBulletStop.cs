/*
 * Defines protocol message 1441945, which carries a role id and a finish count. marshal writes
 * roleid and then finishtimes as two ints, and unmarshal must read them back in that same order.
 * The nested Factory gives the decoder an empty instance. Equals compares both fields, while
 * CompareTo orders by roleid first and falls back to finishtimes.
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
public class CsFillBulletStop : Protocol 
{
	public const int PROTOCOL_TYPE = 1441945;

	
	public int roleid;
	
	public int finishtimes;
	
	// 对象初始化
	public CsFillBulletStop()
	{
		
	}

	public CsFillBulletStop(int _roleid_, int _finishtimes_)
	{
		this.roleid = _roleid_;
		this.finishtimes = _finishtimes_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1441945;
	}
	
	public bool _validator_()
	{
        return true;
	}

	/// <summary>
	/// The field order here is the wire layout: roleid 5 and finishtimes 3 go out as the int 5
	/// followed by the int 3.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.roleid);
		_os_.marshal(this.finishtimes);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.roleid = _os_.unmarshal_int();
			this.finishtimes = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsFillBulletStop)
		{
			CsFillBulletStop _o_ = (CsFillBulletStop)_o1_;
			if (roleid != _o_.roleid) return false;
			if (finishtimes != _o_.finishtimes) return false;
			return true;
		}
	
		return false;
	}
	
	/// <summary>
	/// Sums the fields, so (7, 2) and (2, 7) both hash to 9, while Equals still tells them apart.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += finishtimes;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(finishtimes).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	public int CompareTo(CsFillBulletStop _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = finishtimes - _o_.finishtimes;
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
			return new CsFillBulletStop(); 
		 }
	  }
}

}
