/*
 * Carries three integers about a recharge, namely its id, the gold used and the honor amount, and
 * passes the whole message to RechargeManager.Response. marshal and unmarshal use the order
 * rechargeid, usegold, honor, and Equals, GetHashCode and CompareTo walk the fields in the same
 * order.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScRechargeHonor
	public class ScRechargeHonor : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048584;
		
		//充值编号
		public int rechargeid;
		
		//使用的金币数量
		public int usegold;
		
		//声望数量
		public int honor;
		
		public ScRechargeHonor()
		{
		}
		
		public ScRechargeHonor(
			int _rechargeid_,
			int _usegold_,
			int _honor_)
		{
			this.rechargeid = _rechargeid_;
			this.usegold = _usegold_;
			this.honor = _honor_;
		}
		
		protected override void process()
		{
			
			// The message object itself is handed on, so the handler reads the fields from it.
			RechargeManager.Response(this);
			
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
			_os_.marshal(rechargeid);
			_os_.marshal(usegold);
			_os_.marshal(honor);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// The order must match marshal; all three are plain ints, so a mismatch would not fail
			// but would assign values to the wrong fields.
			rechargeid = _os_.unmarshal_int();
			usegold = _os_.unmarshal_int();
			honor = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRechargeHonor)
			{
				ScRechargeHonor _o_ = (ScRechargeHonor)_o1_;
				if (rechargeid != _o_.rechargeid) return false;
				if (usegold != _o_.usegold) return false;
				if (honor != _o_.honor) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the sum of the fields, e.g. 1, 100 and 50 give 151.
			_h_ += rechargeid;
			_h_ += usegold;
			_h_ += honor;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(rechargeid).Append(",");
			_sb_.Append(usegold).Append(",");
			_sb_.Append(honor).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScRechargeHonor _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// rechargeid decides first, then usegold, then honor, e.g. (1,100,50) against
			// (1,80,90) gives 20 from usegold.
			_c_ = rechargeid - _o_.rechargeid;
			if (0 != _c_) return _c_;
			_c_ = usegold - _o_.usegold;
			if (0 != _c_) return _c_;
			_c_ = honor - _o_.honor;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScRechargeHonor();
			}
		}
	}
}
