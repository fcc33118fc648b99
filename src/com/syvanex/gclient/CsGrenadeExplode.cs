/*
 * Defines protocol message 1441909, which carries a role id, a Vec3 position, a grenade id and a
 * serial. marshal writes them in that order and unmarshal reads them in the same order. The
 * position is decoded into the Vec3 set up by the default constructor. _validator_ depends only on
 * the position, and the nested Factory creates the blank instance that decoding fills. Equals
 * checks every field, and CompareTo orders by role id, then position, then grenade id, then
 * serial.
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
public class CsGrenadeExplode : Protocol 
{
	public const int PROTOCOL_TYPE = 1441909;

	
	public int roleid;
	
	public Vec3 pos;
	
	public int grenadeid;
	
	public int serial;
	
	// 对象初始化
	public CsGrenadeExplode()
	{
		
		pos = new Vec3();
	}

	public CsGrenadeExplode(int _roleid_, Vec3 _pos_, int _grenadeid_, int _serial_)
	{
		this.roleid = _roleid_;
		this.pos = _pos_;
		this.grenadeid = _grenadeid_;
		this.serial = _serial_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1441909;
	}
	
	public bool _validator_()
	{
        if (!pos._validator_()) return false;
        return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.roleid);
		_os_.marshal(this.pos);
		_os_.marshal(this.grenadeid);
		_os_.marshal(this.serial);
		return _os_;
	}
	
	/// <summary>
	/// Reading must follow marshal's order exactly: swapping grenadeid and serial here would put
	/// each value into the other field.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.roleid = _os_.unmarshal_int();
			this.pos.unmarshal(_os_);
			this.grenadeid = _os_.unmarshal_int();
			this.serial = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGrenadeExplode)
		{
			CsGrenadeExplode _o_ = (CsGrenadeExplode)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (grenadeid != _o_.grenadeid) return false;
			if (serial != _o_.serial) return false;
			return true;
		}
	
		return false;
	}
	
	/// <summary>
	/// Adds the two ids, the position hash and the serial; int addition wraps on overflow in the
	/// default unchecked context rather than throwing.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += pos.GetHashCode();
		_h_ += grenadeid;
		_h_ += serial;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(grenadeid).Append(",");
		_sb_.Append(serial).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	public int CompareTo(CsGrenadeExplode _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = pos.CompareTo(_o_.pos);
		if (0 != _c_) return _c_;
		_c_ = grenadeid - _o_.grenadeid;
		if (0 != _c_) return _c_;
		_c_ = serial - _o_.serial;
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
			return new CsGrenadeExplode(); 
		 }
	  }
}

}
