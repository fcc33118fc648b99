/*
 * Carries a single integer, pageindex, in a message whose process body is empty. marshal writes it
 * and unmarshal reads it back, and the comparison and hashing members all use that value alone.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsPartsCombineChartList
	public class CsPartsCombineChartList : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786504;

		/// <summary>
		/// No range check is made on pageindex, since _validator_ returns true for any value.
		/// </summary>
		public int pageindex;

		public CsPartsCombineChartList() { }
		public CsPartsCombineChartList(int _pageindex_) 
		{
			this.pageindex = _pageindex_;
		}

		protected override void process() 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new CsPartsCombineChartList();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(pageindex);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			pageindex = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsPartsCombineChartList) 
			{
				CsPartsCombineChartList _o_ = (CsPartsCombineChartList)_o1_;
				if (pageindex != _o_.pageindex) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash is pageindex itself, so page 2 hashes to 2.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += pageindex;
			return _h_;
		}

		/// <summary>
		/// Produces "(pageindex,)", for example "(0,)" for a default instance.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(pageindex).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// The difference of the pageindex values gives the order, so page 1 against page 3 returns
		/// -2.
		/// </summary>
		public int CompareTo(CsPartsCombineChartList _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = pageindex - _o_.pageindex;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsPartsCombineChartList
//GEN-END:xio.CsPartsCombineChartList
} // namespace com.syvanex.equip
