/*
 * Holds a single point value and, unlike the research messages, forwards itself to
 * DepotManager.Response when processed. marshal and unmarshal move just that one int, and Factory
 * yields a blank instance for unmarshal to fill.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScResearchPoint : Protocol
	{
		public const int PROTOCOL_TYPE = 786493;

		public int point;

		public ScResearchPoint()
		{
		}

		public ScResearchPoint(int _point_)
		{
			point = _point_;
		}

		protected override void process()
		{
			DepotManager.Response(this);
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
			_os_.marshal(point);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			point = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScResearchPoint)
			{
				ScResearchPoint _o_ = (ScResearchPoint)_o1_;
				if (point != _o_.point) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is point itself, so instances that Equals treats as equal also share a
			// hash.
			_h_ += point;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(point).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScResearchPoint _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Ordering is the difference of the points, so 10 against 4 gives 6 and equal points
			// give 0.
			_c_ = point - _o_.point;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScResearchPoint();
			}

		}

	}

}
