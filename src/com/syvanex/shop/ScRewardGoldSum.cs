/*
 * Carries one integer, sum, and when processed stores it in UserManager.GoldGainCounts. The wire
 * form is a single int.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScRewardGoldSum
	public class ScRewardGoldSum : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048660;
		
		public int sum;
		
		public ScRewardGoldSum()
		{
		}
		
		public ScRewardGoldSum(
			int _sum_)
		{
			this.sum = _sum_;
		}
		
		protected override void process()
		{
			
			// The assignment replaces the stored total rather than adding to it, so each message
			// sets the value outright.
			UserManager.GoldGainCounts = sum;
			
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
			_os_.marshal(sum);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// This single int is the whole payload, so nothing else needs to stay in step with
			// marshal.
			sum = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRewardGoldSum)
			{
				ScRewardGoldSum _o_ = (ScRewardGoldSum)_o1_;
				if (sum != _o_.sum) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += sum;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(sum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScRewardGoldSum _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The difference is returned, e.g. 7 against 7 gives 0 and 9 against 7 gives 2.
			_c_ = sum - _o_.sum;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScRewardGoldSum();
			}
		}
	}
}
