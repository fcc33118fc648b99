/*
 * Carries one page of a chart: charttype, pageindex, totalpage and a list of
 * ChampionCupChartSimpleInfo entries. marshal writes the three ints, then the entry count, then
 * each entry. unmarshal reverses that, creating a new entry for each count and appending it, so
 * list order matches wire order. Factory gives an instance with an empty list, and process passes
 * the filled message to CoffeeSportMgr.Response.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
namespace com.syvanex.fight
{
	//服务器发送，咖啡大赛排行
    public class ScChampionCupChartList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245301;
		public int charttype;
		public int pageindex;
		public int totalpage;
		public LinkedList<ChampionCupChartSimpleInfo> cclist;

		public ScChampionCupChartList()
		{
			this.cclist = new LinkedList<ChampionCupChartSimpleInfo>();
		}

		/// <summary>
		/// Keeps the given list itself, so it must be non-null before any method that walks it
		/// runs.
		/// </summary>
		public ScChampionCupChartList(int _charttype_, int _pageindex_, int _totalpage_, LinkedList<ChampionCupChartSimpleInfo> _cclist_)
		{
			this.charttype = _charttype_;
			this.pageindex = _pageindex_;
			this.totalpage = _totalpage_;
			this.cclist = _cclist_;
		}

		protected override void process()
		{
            CoffeeSportMgr.Response(this);
		}

		public override int getType()
		{
			return 1245301;
		}

		/// <summary>
		/// The whole page is valid only if every entry passes its own _validator_. The first
		/// failing entry ends the walk with false, and an empty list is valid.
		/// </summary>
		public bool _validator_()
		{
			using (LinkedList<ChampionCupChartSimpleInfo>.Enumerator _enum_ = this.cclist.GetEnumerator())
			{
				while (_enum_.MoveNext())
				{
					ChampionCupChartSimpleInfo _v_ = _enum_.Current;
					if (!_v_._validator_())
					{
						return false;
					}
				}
			}
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.charttype);
			_os_.marshal(this.pageindex);
			_os_.marshal(this.totalpage);
			_os_.compact_uint32(this.cclist.Count);
			foreach (ChampionCupChartSimpleInfo _v_ in this.cclist)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.charttype = _os_.unmarshal_int();
			this.pageindex = _os_.unmarshal_int();
			this.totalpage = _os_.unmarshal_int();
			// Each pass builds a fresh entry, lets it read its own bytes, then appends it with
			// AddLast. Reading stops after exactly the count that marshal wrote.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
			{
				ChampionCupChartSimpleInfo _v_ = new ChampionCupChartSimpleInfo();
				_v_.unmarshal(_os_);
				this.cclist.AddLast(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScChampionCupChartList)
			{
				ScChampionCupChartList _o_ = (ScChampionCupChartList)_o1_;
				if (this.charttype != _o_.charttype)
				{
					return false;
				}
				if (this.pageindex != _o_.pageindex)
				{
					return false;
				}
				if (this.totalpage != _o_.totalpage)
				{
					return false;
				}
				if (!this.cclist.Equals(_o_.cclist))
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
			_h_ += this.charttype.GetHashCode();
			_h_ += this.pageindex.GetHashCode();
			_h_ += this.totalpage.GetHashCode();
			_h_ += this.cclist.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.charttype).Append(",");
			_sb_.Append(this.pageindex).Append(",");
			_sb_.Append(this.totalpage).Append(",");
			// Appends the list object itself, so the output shows what LinkedList.ToString gives
			// rather than the entries.
			_sb_.Append(this.cclist).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new ScChampionCupChartList();
			}
		}
	}
}
