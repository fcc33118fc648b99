/*
 * Carries a single discount int; a Factory builds an empty instance, unmarshal reads the value,
 * and process passes the whole message to RechargeData.Response.
 */
namespace com.syvanex.shop
{
	public class ScCashDiscountStatus : xio.Protocol
	{
		/// <summary>
		/// Must equal the literal returned by getType, since both name this message type.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048615;
		
		public ScCashDiscountStatus()
		{
		}
		
		public ScCashDiscountStatus(int _discount_)
		{
			discount = _discount_;
		}
		
		protected override void process()
		{
			RechargeData.Response(this);
		}
		
		public override int getType()
		{
			return 1048615;
		}
		
		public int discount;
		
		/// <summary>
		/// Accepts every instance; discount has no range check here.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The discount is the whole payload, written as one int and read back by unmarshal the
			// same way.
			_os_.marshal(discount);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			discount = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScCashDiscountStatus)
			{
				ScCashDiscountStatus _o_ = (ScCashDiscountStatus)_o1_;
				if (discount != _o_.discount) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the discount value, so 80 hashes to 80.
			_h_ += discount;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(discount).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScCashDiscountStatus _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Orders by the difference of discounts: 50 against 80 gives -30, so this instance
			// sorts first.
			_c_ = discount - _o_.discount;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new ScCashDiscountStatus();
			}
		}
	}
}
