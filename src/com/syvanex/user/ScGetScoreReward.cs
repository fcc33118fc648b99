using System;
using System.Text;
using com.syvanex.io;
using xio;


namespace com.syvanex.user{
/// <summary>
/// Gold and bloodgem granted for a score reward.
/// </summary>
public class ScGetScoreReward : Protocol
{
	public const int PROTOCOL_TYPE = 1114142;

	public int gold;
	public int bloodgem;

	public ScGetScoreReward()
	{
	}

	public ScGetScoreReward( 
		int _gold_,
		int _bloodgem_ )
	{
		this.gold = _gold_;
		this.bloodgem = _bloodgem_;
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

	/// <summary>
	/// The order is gold then bloodgem. Swapping the two lines here or in unmarshal would swap the
	/// amounts on receipt.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(gold);
		_os_.marshal(bloodgem);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		gold = _os_.unmarshal_int();
		bloodgem = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;

		if (_o1_ is ScGetScoreReward)
		{
			ScGetScoreReward _o_ = (ScGetScoreReward)_o1_;
			if (gold != _o_.gold) return false;
			if (bloodgem != _o_.bloodgem) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// This is a sum, so gold 3 with bloodgem 5 hashes the same as gold 5 with bloodgem 3.
	/// </summary>
	public override int GetHashCode()
	{
		int __h=0;
		__h += gold;
		__h += bloodgem;
		return __h;
	}

	public override String ToString() 
	{
		StringBuilder __sb__=new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(gold).Append(",");
		__sb__.Append(bloodgem).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// Gold is compared first and bloodgem only breaks ties. The subtraction can overflow for
	/// values of opposite sign and large size.
	/// </summary>
	public int CompareTo(ScGetScoreReward _o_)
	{
		if (_o_ == this) return 0;
		int c = 0;
		c = gold - _o_.gold; if (c != 0) return c;
		c = bloodgem - _o_.bloodgem; if (c != 0) return c;
		return c;
	}

	public class Factory : IFactory
	{
		public Factory() {}
		public Protocol Create()
		{
			return new ScGetScoreReward();
		}
	}
} }
