/*
 * Shop messages that pass recharge data on to client code. unmarshal reads each class's fields in
 * the same order marshal writes them. process then hands the values on: ScAccCashStatus passes
 * days and remaintime to RechargeNonstopPanel.Set, while ScAddCashOrderInfo and ScAddCashRes pass
 * the whole message to RechargeManager.Response. Each Factory makes a blank instance for decoding,
 * and Equals, GetHashCode and ToString are all computed from the fields.
 */
using xio;
using System;
using System.Text;
using com.syvanex.io;
using UnityEngine;
namespace com.syvanex.shop {
public class ScAccCashStatus : Protocol
{
	public const int PROTOCOL_TYPE = 1048614;

	public int days;
	public int remaintime;


	public ScAccCashStatus()
	{
	}

	public ScAccCashStatus(int _days_, int _remaintime_)
	{
		days = _days_;
		remaintime = _remaintime_;
	}
		
	/// <summary>
	/// Passes both ints to the panel unchanged, with days first and remaintime second.
	/// </summary>
	protected override void process()
	{
        RechargeNonstopPanel.Set(days, remaintime);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}
	public bool _validator_()
	{
		return true;
	}
	/// <summary>
	/// Writes days before remaintime. unmarshal reads them in the same order.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(days);
		_os_.marshal(remaintime);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		days = _os_.unmarshal_int();
		remaintime = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScAccCashStatus) {
			ScAccCashStatus _o_ = (ScAccCashStatus)_o1_;
			if (days != _o_.days) return false;
			if (remaintime != _o_.remaintime) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += days;
		_h_ += remaintime;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(days).Append(",");
		_sb_.Append(remaintime).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScAccCashStatus _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = days - _o_.days;
		if (0 != _c_) return _c_;
		_c_ = remaintime - _o_.remaintime;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new ScAccCashStatus();
		}
	}
}

public class ScAddCashOrderInfo : Protocol
{
	public const int PROTOCOL_TYPE = 1048581;

	public int cashitemid;
	/// <summary>
	/// A 64-bit value read with unmarshal_long. ScAddCashRes carries its orderid as a string
	/// instead.
	/// </summary>
	public long orderid;


	public ScAddCashOrderInfo()
	{
	}

	public ScAddCashOrderInfo(int _cashitemid_, long _orderid_)
	{
		cashitemid = _cashitemid_;
		orderid = _orderid_;
	}
		
	/// <summary>
	/// Hands the whole message to RechargeManager, so both fields travel with it.
	/// </summary>
	protected override void process()
	{
		RechargeManager.Response(this);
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
		_os_.marshal(cashitemid);
		_os_.marshal(orderid);
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		cashitemid = _os_.unmarshal_int();
		orderid = _os_.unmarshal_long();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScAddCashOrderInfo) {
			ScAddCashOrderInfo _o_ = (ScAddCashOrderInfo)_o1_;
			if (cashitemid != _o_.cashitemid) return false;
			if (orderid != _o_.orderid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += cashitemid;
		// The cast keeps only the low 32 bits of orderid. For example, 4294967301 (2^32 + 5) adds
		// 5 to the hash.
		_h_ += (int)orderid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(cashitemid).Append(",");
		_sb_.Append(orderid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScAddCashOrderInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = cashitemid - _o_.cashitemid;
		if (0 != _c_) return _c_;
		_c_ = (int)(orderid - _o_.orderid);
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new ScAddCashOrderInfo();
		}
	}
}

public class ScAddCashRes : Protocol
{
	public const int PROTOCOL_TYPE = 1048582;

	/// <summary>
	/// Codes for result. process forwards the message without examining result itself.
	/// </summary>
	public const int SUCCESS = 0;
	public const int ERR_NOCASHITEM = 1;
	public const int ERR_WRONGRMB = 2;
	public int result;
	public int cashitemid;
	public string orderid;


	/// <summary>
	/// Starts orderid as an empty string so that Equals, GetHashCode and ToString can call members
	/// on it. The three-argument constructor stores whatever it is given, including null.
	/// </summary>
	public ScAddCashRes()
	{
		orderid = String.Empty;
	}

	public ScAddCashRes(int _result_, int _cashitemid_, string _orderid_)
	{
		result = _result_;
		cashitemid = _cashitemid_;
		orderid = _orderid_;
	}
		
	protected override void process()
	{
		// Passes the message with result, cashitemid and orderid already set on it.
		RechargeManager.Response(this);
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
		_os_.marshal(result);
		_os_.marshal(cashitemid);
		// Encodes the string as UTF-16. unmarshal decodes it with the same encoding, and the two
		// must stay matched.
		_os_.marshal(orderid, "utf-16");
		return _os_;
	}
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		result = _os_.unmarshal_int();
		cashitemid = _os_.unmarshal_int();
		orderid = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScAddCashRes) {
			ScAddCashRes _o_ = (ScAddCashRes)_o1_;
			if (result != _o_.result) return false;
			if (cashitemid != _o_.cashitemid) return false;
			// Compares the strings by content. A null orderid on this instance would throw here.
			if (!orderid.Equals(_o_.orderid)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += result;
		_h_ += cashitemid;
		// Adds the string's hash to the two ints, so equal content gives an equal hash.
		_h_ += orderid.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(result).Append(",");
		_sb_.Append(cashitemid).Append(",");
		// Prints the length of orderid after a T, not its text. For example, result 0, cashitemid
		// 5 and orderid "abc" give "(0,5,T3,)".
		_sb_.Append("T").Append(orderid.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Supplies an instance with orderid empty and both ints zero, for unmarshal to fill.
	/// </summary>
	public class Factory : IFactory
	{
		public Protocol Create()
		{
			return new ScAddCashRes();
		}
	}
}

}
