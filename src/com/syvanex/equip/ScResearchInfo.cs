/*
 * Carries two counters, resarchtimes and refreshfametimes, and passes itself to
 * ResearchManager.Response when processed. Both are fixed-size ints written and read in the same
 * order, so marshal and unmarshal must stay in step. CompareTo orders by resarchtimes first and
 * uses refreshfametimes only to break a tie.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScResearchInfo : Protocol
	{
		public const int PROTOCOL_TYPE = 786455;

		public int resarchtimes;
		public int refreshfametimes;

		public ScResearchInfo()
		{
		}

		public ScResearchInfo(int _resarchtimes_, int _refreshfametimes_)
		{
			resarchtimes = _resarchtimes_;
			refreshfametimes = _refreshfametimes_;
		}

		protected override void process()
		{
			ResearchManager.Response(this);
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
			_os_.marshal(resarchtimes);
			_os_.marshal(refreshfametimes);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			resarchtimes = _os_.unmarshal_int();
			refreshfametimes = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScResearchInfo)
			{
				ScResearchInfo _o_ = (ScResearchInfo)_o1_;
				if (resarchtimes != _o_.resarchtimes) return false;
				if (refreshfametimes != _o_.refreshfametimes) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += resarchtimes;
			_h_ += refreshfametimes;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Each field is followed by a comma, so the values 2 and 7 print as "(2,7,)".
			_sb_.Append(resarchtimes).Append(",");
			_sb_.Append(refreshfametimes).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns the first nonzero difference: (5,1) against (3,9) gives 2, (4,1) against (4,7)
		/// gives -6, and equal pairs give 0.
		/// </summary>
		public int CompareTo(ScResearchInfo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = resarchtimes - _o_.resarchtimes;
			if (0 != _c_) return _c_;
			_c_ = refreshfametimes - _o_.refreshfametimes;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new ScResearchInfo();
			}
		}

	}

}
