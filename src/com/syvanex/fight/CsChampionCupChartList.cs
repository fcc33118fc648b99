/*
 * Holds a chart type and a page index in a protocol message, which marshal writes and unmarshal
 * reads as two ints in that order. The Factory creates an empty instance that unmarshal can fill.
 * Equals, GetHashCode, ToString and CompareTo all use both fields.
 */
namespace com.syvanex.fight
{
    public class CsChampionCupChartList : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245299;

        /// <summary>
        /// Both are plain ints, and neither the constructors nor _validator_ limit their range, so
        /// any int value passes through.
        /// </summary>
        public int charttype;
        public int pageindex;
		
		public CsChampionCupChartList()
		{
		}
		public CsChampionCupChartList(int _charttype_, int _pageindex_)
		{
			this.charttype = _charttype_;
			this.pageindex = _pageindex_;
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

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			// charttype goes on the wire before pageindex, matching the read order in unmarshal.
			_os_.marshal(this.charttype);
			_os_.marshal(this.pageindex);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.charttype = _os_.unmarshal_int();
			this.pageindex = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsChampionCupChartList)
			{
				global::com.syvanex.fight.CsChampionCupChartList _o_ = (global::com.syvanex.fight.CsChampionCupChartList)_o1_;
				if (this.charttype != _o_.charttype)
				{
					return false;
				}
				if (this.pageindex != _o_.pageindex)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is a sum, so charttype 2 with pageindex 3 gives 5.
			_h_ += this.charttype;
			_h_ += this.pageindex;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			// For charttype 2 and pageindex 3 the text is "(2,3,)".
			_sb_.Append(this.charttype).Append(",");
			_sb_.Append(this.pageindex).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsChampionCupChartList _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Sorts by charttype, then by pageindex within the same charttype, so (2, 3) against
			// (2, 7) returns -4.
			_c_ = this.charttype - _o_.charttype;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.pageindex - _o_.pageindex;
			if (0 != _c_)
			{
				return _c_;
			}
			return _c_;
		}
		public class Factory : global::com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new global::com.syvanex.fight.CsChampionCupChartList();
			}
		}
    }
}
