using System;
using System.Text;
using com.syvanex.io;
using xio;


namespace com.syvanex.user{
/// <summary>
/// Reward amounts for one fight, tagged with its fighttype.
/// </summary>
public class ScGetFightReward : Protocol
{
	public const int PROTOCOL_TYPE = 1114139;

	public int fighttype;
	public int gold;
	public int bloodgem;
	public int gem;

	public ScGetFightReward()
	{
	}

	public ScGetFightReward( 
		int _fighttype_,
		int _gold_,
		int _bloodgem_,
		int _gem_ )
	{
		this.fighttype = _fighttype_;
		this.gold = _gold_;
		this.bloodgem = _bloodgem_;
		this.gem = _gem_;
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
		_os_.marshal(fighttype);
		_os_.marshal(gold);
		_os_.marshal(bloodgem);
		_os_.marshal(gem);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		fighttype = _os_.unmarshal_int();
		gold = _os_.unmarshal_int();
		bloodgem = _os_.unmarshal_int();
		gem = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;

		if (_o1_ is ScGetFightReward)
		{
			ScGetFightReward _o_ = (ScGetFightReward)_o1_;
			if (fighttype != _o_.fighttype) return false;
			if (gold != _o_.gold) return false;
			if (bloodgem != _o_.bloodgem) return false;
			if (gem != _o_.gem) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h=0;
		__h += fighttype;
		__h += gold;
		__h += bloodgem;
		__h += gem;
		return __h;
	}

	public override String ToString() 
	{
		StringBuilder __sb__=new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(fighttype).Append(",");
		__sb__.Append(gold).Append(",");
		__sb__.Append(bloodgem).Append(",");
		__sb__.Append(gem).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// Fields are ordered by fighttype first, then gold, bloodgem and gem. Each step uses
	/// subtraction, which can overflow for extreme values.
	/// </summary>
	public int CompareTo(ScGetFightReward _o_)
	{
		if (_o_ == this) return 0;
		int c = 0;
		c = fighttype - _o_.fighttype; if (c != 0) return c;
		c = gold - _o_.gold; if (c != 0) return c;
		c = bloodgem - _o_.bloodgem; if (c != 0) return c;
		c = gem - _o_.gem; if (c != 0) return c;
		return c;
	}

	public class Factory : IFactory
	{
		public Factory() {}
		public Protocol Create()
		{
			return new ScGetFightReward();
		}
	}
} }
