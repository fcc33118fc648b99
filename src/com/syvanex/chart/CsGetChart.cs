/*
 * Sends a chart type and a page index as message 2752513. marshal writes charttype and then
 * pageindex as ints, so unmarshal has to read them back in that same order. Factory gives an empty
 * instance for unmarshal to fill, and process does nothing here.
 */
namespace com.syvanex.chart
{
using xio;


// GENERATE BEGIN ----------------------

public class CsGetChart : Protocol
{
	public const int PROTOCOL_TYPE = 2752513;
	
	/// <summary>
	/// Named integer codes 1 to 7; charttype is stored and sent as given, with no check against
	/// this set.
	/// </summary>
	public const int TYPE_RANK = 1;
	public const int TYPE_KILL = 2;
	public const int TYPE_MEDAL = 3;
	public const int TYPE_RESEARCH = 4;
	public const int TYPE_POINT = 5;
	public const int TYPE_MATCH = 6;
	public const int TYPE_VIP = 7;
	public int charttype;
	public int pageindex;
	public CsGetChart()
	{
	}

	public CsGetChart(int _charttype_, int _pageindex_)
	{
		charttype = _charttype_;
		pageindex = _pageindex_;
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
		_os_.marshal(this.pageindex);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		charttype = _os_.unmarshal_int();
		pageindex = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
        else if (_o1_ is CsGetChart)
		{
			CsGetChart _o_ = (CsGetChart)_o1_;
			if (charttype != _o_.charttype) return false;
			if (pageindex != _o_.pageindex) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the two fields, so (2,3) and (3,2) both hash to 5, while Equals still tells them apart.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += charttype;
		_h_ += pageindex;
		return _h_;
	}

	/// <summary>
	/// Each field is followed by a comma, which gives text such as (2,3,).
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(charttype).Append(",");
		_sb_.Append(pageindex).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by charttype first, and by pageindex only on a tie: (2,9) against (2,4) returns 5.
	/// </summary>
	public int CompareTo(CsGetChart _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = charttype - _o_.charttype;
		if (0 != _c_) return _c_;
		_c_ = pageindex - _o_.pageindex;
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
			return new CsGetChart();
		}
	}
}

// GENERATE FINISH ------------------
}
