/*
 * Carries one integer, shopitemid, and passes the whole message to RechargeManager.Response when
 * processed. The wire form is that single int.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScShopDiscountRemove
	public class ScShopDiscountRemove : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048630;
		
		//新版折扣商城里面的id
		public int shopitemid;
		
		public ScShopDiscountRemove()
		{
		}
		
		public ScShopDiscountRemove(
			int _shopitemid_)
		{
			this.shopitemid = _shopitemid_;
		}
		
		protected override void process()
		{
			
			// The same RechargeManager.Response call appears in ScShopDiscountAdd and
			// ScShopDiscountInfo, each passing its own message type.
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
			_os_.marshal(shopitemid);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Overwrites shopitemid; no other state is read from the stream.
			shopitemid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScShopDiscountRemove)
			{
				ScShopDiscountRemove _o_ = (ScShopDiscountRemove)_o1_;
				if (shopitemid != _o_.shopitemid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += shopitemid;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(shopitemid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScShopDiscountRemove _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The difference of the ids is returned, e.g. shopitemid 12 against 30 gives -18.
			_c_ = shopitemid - _o_.shopitemid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScShopDiscountRemove();
			}
		}
	}
}
