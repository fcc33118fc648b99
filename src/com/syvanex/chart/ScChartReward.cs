/*
 * Holds six int fields for a chart reward and sends them as message 2752519. marshal puts
 * charttype, position, gold, bloodgem, gem and itemid onto the stream in that order, and unmarshal
 * reads them back in the same order. When the message arrives, process passes it on to
 * UserManager.Response. Factory supplies the empty instance that unmarshal fills.
 */
namespace com.syvanex.chart
{
using xio;


// GENERATE BEGIN ----------------------

public class ScChartReward : Protocol
{
	public const int PROTOCOL_TYPE = 2752519;
	public int charttype;
	public int position;
	public int gold;
	public int bloodgem;
	public int gem;
	public int itemid;
	
	public ScChartReward()
	{
	}

	public ScChartReward(int _charttype_, int _position_, int _gold_, int _bloodgem_, int _gem_, int _itemid_)
	{
		charttype = _charttype_;
		position = _position_;
		gold = _gold_;
		bloodgem = _bloodgem_;
		gem = _gem_;
		itemid = _itemid_;
	}
	
	/// <summary>
	/// Hands the filled message to UserManager.Response; whatever happens next is decided there.
	/// </summary>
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
	/// Values are read back purely by position, so adding, removing or reordering a field here
	/// needs the same change in unmarshal.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.charttype);
		_os_.marshal(this.position);
		_os_.marshal(this.gold);
		_os_.marshal(this.bloodgem);
		_os_.marshal(this.gem);
		_os_.marshal(this.itemid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		charttype = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		gold = _os_.unmarshal_int();
		bloodgem = _os_.unmarshal_int();
		gem = _os_.unmarshal_int();
		itemid = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// Equal only when all six fields match.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
        else if (_o1_ is ScChartReward)
		{
			ScChartReward _o_ = (ScChartReward)_o1_;
			if (charttype != _o_.charttype) return false;
			if (position != _o_.position) return false;
			if (gold != _o_.gold) return false;
			if (bloodgem != _o_.bloodgem) return false;
			if (gem != _o_.gem) return false;
			if (itemid != _o_.itemid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// A plain sum of the six fields: gold 100 with gem 0 hashes the same as gold 0 with gem 100
	/// when the rest match.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += charttype;
		_h_ += position;
		_h_ += gold;
		_h_ += bloodgem;
		_h_ += gem;
		_h_ += itemid;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(charttype).Append(",");
		_sb_.Append(position).Append(",");
		_sb_.Append(gold).Append(",");
		_sb_.Append(bloodgem).Append(",");
		_sb_.Append(gem).Append(",");
		_sb_.Append(itemid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Compares field by field in declaration order and returns the first nonzero difference; two
	/// rewards that differ only in itemid, 7 against 4, give 3.
	/// </summary>
	public int CompareTo(ScChartReward _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = charttype - _o_.charttype;
		if (0 != _c_) return _c_;
		_c_ = position - _o_.position;
		if (0 != _c_) return _c_;
		_c_ = gold - _o_.gold;
		if (0 != _c_) return _c_;
		_c_ = bloodgem - _o_.bloodgem;
		if (0 != _c_) return _c_;
		_c_ = gem - _o_.gem;
		if (0 != _c_) return _c_;
		_c_ = itemid - _o_.itemid;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public Protocol Create()
		{
			return new ScChartReward();
		}
	}
}

// GENERATE FINISH ------------------
}
