/*
 * Defines protocol message 1442016, which carries an equipment index and an actor id. marshal
 * writes equipindex and then actorid as ints, and unmarshal reads them in that order. The nested
 * Factory supplies a blank instance to decode into. The class also names two negative constants,
 * HIDE_CHOOSE and HIDE_REFRESH, alongside the type code.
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
public class CsHideChoose : Protocol 
{
	public const int PROTOCOL_TYPE = 1442016;
	public const int HIDE_CHOOSE = -1;
	public const int HIDE_REFRESH = -2;

	
	public int equipindex;
	
	public int actorid;
	
	// 对象初始化
	public CsHideChoose()
	{
		
	}

	public CsHideChoose(int _equipindex_, int _actorid_)
	{
		this.equipindex = _equipindex_;
		this.actorid = _actorid_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1442016;
	}
	
	/// <summary>
	/// Neither field is range-checked, so any int, including a negative one, passes.
	/// </summary>
	public bool _validator_()
	{
        return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.equipindex);
		_os_.marshal(this.actorid);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.equipindex = _os_.unmarshal_int();
			this.actorid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsHideChoose)
		{
			CsHideChoose _o_ = (CsHideChoose)_o1_;
			if (equipindex != _o_.equipindex) return false;
			if (actorid != _o_.actorid) return false;
			return true;
		}
	
		return false;
	}
	
	/// <summary>
	/// Sums both ints, so (1, 4) and (4, 1) share the hash 5.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += equipindex;
		_h_ += actorid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(equipindex).Append(",");
		_sb_.Append(actorid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	/// <summary>
	/// Orders by equipindex, then actorid: (2, 9) sorts before (3, 0) because 2 - 3 is -1.
	/// </summary>
	public int CompareTo(CsHideChoose _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = equipindex - _o_.equipindex;
		if (0 != _c_) return _c_;
		_c_ = actorid - _o_.actorid;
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
			return new CsHideChoose(); 
		 }
	  }
}

}
