/*
 * Defines protocol message 1441907, which carries a role id, a position, a speed vector and a
 * grenade id. Both vectors are Vec3 values, marshalled by their own code between the two ints.
 * unmarshal decodes them in place in the same order, which is why the default constructor
 * allocates both. _validator_ passes only if both vectors pass their checks, and the nested
 * Factory supplies the empty instance for decoding. Equals, GetHashCode and CompareTo cover all
 * four fields.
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
public class CsGrenadeThrow : Protocol 
{
	public const int PROTOCOL_TYPE = 1441907;

	
	public int roleid;
	
	public Vec3 pos;
	
	/// <summary>
	/// This is a Vec3, unlike the int speed of CsGrenadeHit, so it takes a full vector on the wire.
	/// </summary>
	public Vec3 speed;
	
	public int grenadeid;
	
	// 对象初始化
	public CsGrenadeThrow()
	{
		
		pos = new Vec3();
		speed = new Vec3();
	}

	public CsGrenadeThrow(int _roleid_, Vec3 _pos_, Vec3 _speed_, int _grenadeid_)
	{
		this.roleid = _roleid_;
		this.pos = _pos_;
		this.speed = _speed_;
		this.grenadeid = _grenadeid_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1441907;
	}
	
	/// <summary>
	/// Checks the position first and returns false without checking the speed if it fails.
	/// </summary>
	public bool _validator_()
	{
        if (!pos._validator_()) return false;
        if (!speed._validator_()) return false;
        return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.roleid);
		_os_.marshal(this.pos);
		_os_.marshal(this.speed);
		_os_.marshal(this.grenadeid);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.roleid = _os_.unmarshal_int();
			this.pos.unmarshal(_os_);
			this.speed.unmarshal(_os_);
			this.grenadeid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGrenadeThrow)
		{
			CsGrenadeThrow _o_ = (CsGrenadeThrow)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			if (!speed.Equals(_o_.speed)) return false;
			if (grenadeid != _o_.grenadeid) return false;
			return true;
		}
	
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roleid;
		_h_ += pos.GetHashCode();
		_h_ += speed.GetHashCode();
		_h_ += grenadeid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(speed).Append(",");
		_sb_.Append(grenadeid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	public int CompareTo(CsGrenadeThrow _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		_c_ = pos.CompareTo(_o_.pos);
		if (0 != _c_) return _c_;
		// Compared only when the role ids and positions are equal.
		_c_ = speed.CompareTo(_o_.speed);
		if (0 != _c_) return _c_;
		_c_ = grenadeid - _o_.grenadeid;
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
			return new CsGrenadeThrow(); 
		 }
	  }
}

}
