/*
 * Carries one int, charttype, as a message with type code 2752518. marshal writes it to an
 * OctetsStream and unmarshal reads it back from the same position. The nested Factory returns an
 * empty instance for unmarshal to fill, and process does nothing when the message arrives.
 */
namespace com.syvanex.chart
{
using xio;


// GENERATE BEGIN ----------------------

public class CsChartReward : Protocol
{
	public const int PROTOCOL_TYPE = 2752518;
	public int charttype;
	public CsChartReward()
	{
	}

	public CsChartReward(int _charttype_)
	{
		charttype = _charttype_;
	}
	
	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.charttype);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		charttype = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// Two instances are equal when charttype matches; any other type, including null, gives false.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
        else if (_o1_ is CsChartReward)
		{
			CsChartReward _o_ = (CsChartReward)_o1_;
			if (charttype != _o_.charttype) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The hash is just charttype, so equal messages always hash alike.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += charttype;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(charttype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Returns the plain difference, so charttype 2 against 5 gives -3.
	/// </summary>
	public int CompareTo(CsChartReward _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = charttype - _o_.charttype;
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
			return new CsChartReward();
		}
	}
}

// GENERATE FINISH ------------------
}
