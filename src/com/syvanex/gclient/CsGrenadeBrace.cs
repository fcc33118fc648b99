/*
 * Defines protocol message 1442025, which carries one int, opertype. marshal and unmarshal move it
 * as a single int, and the nested Factory supplies an empty instance for decoding. Equality,
 * hashing and ordering all reduce to that one value.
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
public class CsGrenadeBrace : Protocol 
{
	public const int PROTOCOL_TYPE = 1442025;

	
	public int opertype;
	
	// 对象初始化
	public CsGrenadeBrace()
	{
		
	}

	public CsGrenadeBrace(int _opertype_)
	{
		this.opertype = _opertype_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1442025;
	}
	
	/// <summary>
	/// No field here has its own check, so every decoded value is accepted.
	/// </summary>
	public bool _validator_()
	{
        return true;
	}

	/// <summary>
	/// Writes exactly one int, and unmarshal reads exactly one back.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.opertype);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.opertype = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGrenadeBrace)
		{
			CsGrenadeBrace _o_ = (CsGrenadeBrace)_o1_;
			if (opertype != _o_.opertype) return false;
			return true;
		}
	
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += opertype;
		return _h_;
	}

	/// <summary>
	/// Produces the field followed by a comma inside parentheses, so opertype 3 prints as (3,).
	/// </summary>
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(opertype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	public int CompareTo(CsGrenadeBrace _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = opertype - _o_.opertype;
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
			return new CsGrenadeBrace(); 
		 }
	  }
}

}
