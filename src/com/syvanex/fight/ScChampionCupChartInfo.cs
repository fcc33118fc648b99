/*
 * Holds three ints, charttype, mypage and myrank, which are written and read in that order. Its
 * process body is empty, so receiving this message runs no handler of its own.
 */
using com.syvanex.io;
namespace com.syvanex.fight
{
	//服务器发送，咖啡大赛排行榜
    public class ScChampionCupChartInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245302;
		public int charttype;
		public int mypage;
		public int myrank;

		public ScChampionCupChartInfo()
		{
		}

		public ScChampionCupChartInfo(int _charttype_, int _mypage_, int _myrank_)
		{
			this.charttype = _charttype_;
			this.mypage = _mypage_;
			this.myrank = _myrank_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245302;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// The field order here is the wire layout, and unmarshal reads the same three ints in the
		/// same order. Adding a field means editing both methods at the same position.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.charttype);
			_os_.marshal(this.mypage);
			_os_.marshal(this.myrank);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.charttype = _os_.unmarshal_int();
			this.mypage = _os_.unmarshal_int();
			this.myrank = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScChampionCupChartInfo)
			{
				ScChampionCupChartInfo _o_ = (ScChampionCupChartInfo)_o1_;
				if (this.charttype != _o_.charttype)
				{
					return false;
				}
				if (this.mypage != _o_.mypage)
				{
					return false;
				}
				if (this.myrank != _o_.myrank)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the three values; for example, charttype 1, mypage 2 and myrank 5 hash to 8, as do
		/// other triples with the same sum.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.charttype.GetHashCode();
			_h_ += this.mypage.GetHashCode();
			_h_ += this.myrank.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.charttype).Append(",");
			_sb_.Append(this.mypage).Append(",");
			_sb_.Append(this.myrank).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares charttype, then mypage, then myrank, and stops at the first difference; for
		/// example, (1,2,5) against (1,3,0) stops at mypage and returns -1.
		/// </summary>
		public int CompareTo(ScChampionCupChartInfo _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.charttype - _o_.charttype;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.mypage - _o_.mypage;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.myrank - _o_.myrank;
			if (0 != _c_)
			{
				return _c_;
			}
			return _c_;
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new ScChampionCupChartInfo();
			}
		}
	}
}
