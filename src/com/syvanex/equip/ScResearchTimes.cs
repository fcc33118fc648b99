/*
 * Holds one count, resarchtimes, and hands itself to ResearchManager.Response when processed. The
 * count travels as a single int, and Factory supplies the empty instance that unmarshal fills.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScResearchTimes : Protocol
	{
		public const int PROTOCOL_TYPE = 786462;

		public int resarchtimes;

		public ScResearchTimes()
		{
		}

		public ScResearchTimes(int _resarchtimes_)
		{
			resarchtimes = _resarchtimes_;
		}

		protected override void process()
		{
			ResearchManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// The count has no constraints; this check passes for every value.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(resarchtimes);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			resarchtimes = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScResearchTimes)
			{
				ScResearchTimes _o_ = (ScResearchTimes)_o1_;
				if (resarchtimes != _o_.resarchtimes) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += resarchtimes;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the value and then a trailing comma, so 3 becomes "(3,)".
			_sb_.Append(resarchtimes).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScResearchTimes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The result is positive when this count is larger: 5 against 2 yields 3.
			_c_ = resarchtimes - _o_.resarchtimes;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScResearchTimes();
			}

		}

	}

}
