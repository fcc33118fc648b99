/*
 * Defines protocol message 1441991, which carries a skill id and a Vec3 position. The int is
 * written first and the position after it, and unmarshal reads them in the same order. The
 * position is decoded into the Vec3 the object already holds. _validator_ passes only when the
 * position's own check passes. The nested Factory builds the blank instance that decoding starts
 * from.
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
public class CsFlashExplore : Protocol 
{
	public const int PROTOCOL_TYPE = 1441991;

	
	public int skillid;
	
	public Vec3 pos;
	
	// 对象初始化
	public CsFlashExplore()
	{
		
		// unmarshal decodes into this Vec3 rather than assigning a new one, so an instance made
		// here is ready to be filled.
		pos = new Vec3();
	}

	public CsFlashExplore(int _skillid_, Vec3 _pos_)
	{
		this.skillid = _skillid_;
		this.pos = _pos_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1441991;
	}
	
	public bool _validator_()
	{
        if (!pos._validator_()) return false;
        return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.skillid);
		_os_.marshal(this.pos);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.skillid = _os_.unmarshal_int();
			this.pos.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsFlashExplore)
		{
			CsFlashExplore _o_ = (CsFlashExplore)_o1_;
			if (skillid != _o_.skillid) return false;
			if (!pos.Equals(_o_.pos)) return false;
			return true;
		}
	
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += skillid;
		_h_ += pos.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(skillid).Append(",");
		_sb_.Append(pos).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	public int CompareTo(CsFlashExplore _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = skillid - _o_.skillid;
		if (0 != _c_) return _c_;
		// Reached only when the skill ids are equal; the position's own CompareTo then decides.
		_c_ = pos.CompareTo(_o_.pos);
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
			return new CsFlashExplore(); 
		 }
	  }
}

}
