/*
 * Defines protocol message 1442001, which carries a role id, a Vec3 position, an int speed and a
 * serial. The four fields travel in that order: the position goes through Vec3's own marshalling
 * and the rest go as ints. unmarshal must mirror that order, and it fills the position in place.
 * _validator_ delegates to the position, and the nested Factory supplies the empty instance used
 * for decoding.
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
public class CsGrenadeHit : Protocol 
{
	public const int PROTOCOL_TYPE = 1442001;

	
	public int roleid;
	
	public Vec3 pos;
	
	/// <summary>
	/// This is an int, not a Vec3, so it is written as one int between the position and the serial.
	/// </summary>
	public int speed;
	
	public int serial;
	
	// 对象初始化
	public CsGrenadeHit()
	{
		
		// Allocated here because unmarshal fills this Vec3 in place.
		pos = new Vec3();
	}

	public CsGrenadeHit(int _roleid_, Vec3 _pos_, int _speed_, int _serial_)
	{
		this.roleid = _roleid_;
		this.pos = _pos_;
		this.speed = _speed_;
		this.serial = _serial_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1442001;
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
		_os_.marshal(this.speed);
		_os_.marshal(this.serial);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.roleid = _os_.unmarshal_int();
			this.pos.unmarshal(_os_);
			this.speed = _os_.unmarshal_int();
			this.serial = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGrenadeHit)
		{
			CsGrenadeHit _o_ = (CsGrenadeHit)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (speed != _o_.speed) return false;
			if (serial != _o_.serial) return false;
			return true;
		}
	
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += pos.GetHashCode();
		_h_ += speed;
		_h_ += serial;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(speed).Append(",");
		_sb_.Append(serial).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	/// <summary>
	/// Returns the first non-zero difference: with equal role ids and positions, speeds 12 and 9
	/// give 3, and the serial is never looked at.
	/// </summary>
	public int CompareTo(CsGrenadeHit _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = pos.CompareTo(_o_.pos);
		if (0 != _c_) return _c_;
		_c_ = speed - _o_.speed;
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
			return new CsGrenadeHit(); 
		 }
	  }
}

}
