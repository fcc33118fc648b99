using System;
using System.Text;
using com.syvanex.io;
using xio;


namespace com.syvanex.user{
/// <summary>
/// The result field is compared against TIME_ERROR or NOREWARD_ERROR. Other values are not defined
/// here.
/// </summary>
public class ScGetOnlineReward : Protocol
{
	public const int PROTOCOL_TYPE = 1114136;

	/// <summary>
	/// The meaning of result 0 is not set by this class.
	/// </summary>
	public const int TIME_ERROR = 1;
	public const int NOREWARD_ERROR = 2;

	public int result;
	public int gold;
	public int bloodgem;
	public int exp;

	public ScGetOnlineReward()
	{
	}

	public ScGetOnlineReward( 
		int _result_,
		int _gold_,
		int _bloodgem_,
		int _exp_ )
	{
		this.result = _result_;
		this.gold = _gold_;
		this.bloodgem = _bloodgem_;
		this.exp = _exp_;
	}

	protected override void process()
	{
		UserManager.Response(this);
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
		_os_.marshal(gold);
		_os_.marshal(bloodgem);
		_os_.marshal(exp);
		return _os_;
	}

	/// <summary>
	/// The read order is result, gold, bloodgem, exp, and it must match marshal.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		result = _os_.unmarshal_int();
		gold = _os_.unmarshal_int();
		bloodgem = _os_.unmarshal_int();
		exp = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;

		if (_o1_ is ScGetOnlineReward)
		{
			ScGetOnlineReward _o_ = (ScGetOnlineReward)_o1_;
			if (result != _o_.result) return false;
			if (gold != _o_.gold) return false;
			if (bloodgem != _o_.bloodgem) return false;
			if (exp != _o_.exp) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h=0;
		__h += result;
		__h += gold;
		__h += bloodgem;
		__h += exp;
		return __h;
	}

	public override String ToString() 
	{
		StringBuilder __sb__=new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(result).Append(",");
		__sb__.Append(gold).Append(",");
		__sb__.Append(bloodgem).Append(",");
		__sb__.Append(exp).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// Result is compared first, so errors sort apart from successes before any amounts are
	/// compared.
	/// </summary>
	public int CompareTo(ScGetOnlineReward _o_)
	{
		if (_o_ == this) return 0;
		int c = 0;
		c = result - _o_.result; if (c != 0) return c;
		c = gold - _o_.gold; if (c != 0) return c;
		c = bloodgem - _o_.bloodgem; if (c != 0) return c;
		c = exp - _o_.exp; if (c != 0) return c;
		return c;
	}

	public class Factory : IFactory
	{
		public Factory() {}
		public Protocol Create()
		{
			return new ScGetOnlineReward();
		}
	}
} }
