/*
 * Reports the outcome of a sale as three ints, result, usedpoint and addhonor. On processing it
 * passes them unchanged, in that order, to Strengthener.SalePoint. marshal and unmarshal keep that
 * same field order. CompareTo ranks by result, then usedpoint, then addhonor.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScSaleStudyPoint : Protocol
	{
		public const int PROTOCOL_TYPE = 786475;

		/// <summary>
		/// Code values 0, 1 and 2 are declared beside the result field; the message only carries
		/// result and does not check it against them.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_NORMB = 1;
		public const int ERR_NOPOINT = 2;

		public int result;
		public int usedpoint;
		public int addhonor;

		public ScSaleStudyPoint()
		{
		}

		public ScSaleStudyPoint(int _result_, int _usedpoint_, int _addhonor_)
		{
			result = _result_;
			usedpoint = _usedpoint_;
			addhonor = _addhonor_;
		}

		protected override void process()
		{
			// The fields are passed positionally, so reordering them here would swap what
			// Strengthener.SalePoint receives.
			Strengthener.SalePoint(result, usedpoint, addhonor);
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
			_os_.marshal(result);
			_os_.marshal(usedpoint);
			_os_.marshal(addhonor);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			usedpoint = _os_.unmarshal_int();
			addhonor = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScSaleStudyPoint)
			{
				ScSaleStudyPoint _o_ = (ScSaleStudyPoint)_o1_;
				if (result != _o_.result) return false;
				if (usedpoint != _o_.usedpoint) return false;
				if (addhonor != _o_.addhonor) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the plain sum, so (1,2,3) and (3,2,1) share hash 6 while Equals still
			// tells them apart.
			_h_ += result;
			_h_ += usedpoint;
			_h_ += addhonor;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(usedpoint).Append(",");
			_sb_.Append(addhonor).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSaleStudyPoint _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// For (0,5,2) against (0,3,9), result ties and the comparison falls through to
			// usedpoint, which gives 2.
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			_c_ = usedpoint - _o_.usedpoint;
			if (0 != _c_) return _c_;
			_c_ = addhonor - _o_.addhonor;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScSaleStudyPoint();
			}

		}

	}

}
