/*
 * Carries one ShopDiscountInfo record and passes the whole message to RechargeManager.Response.
 * marshal and unmarshal delegate the bytes to the record itself, and _validator_, Equals,
 * GetHashCode and CompareTo likewise defer to it.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScShopDiscountAdd
	public class ScShopDiscountAdd : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048629;
		
		public ShopDiscountInfo iteminfo;
		
		public ScShopDiscountAdd()
		{
			// unmarshal reads into this existing object, so it must exist before decoding; a fresh
			// message therefore starts with an empty record.
			iteminfo = new ShopDiscountInfo();
		}
		
		public ScShopDiscountAdd(
			ShopDiscountInfo _iteminfo_)
		{
			// The record is held by reference; the caller must pass a non-null one for marshal,
			// Equals and the other methods to work.
			this.iteminfo = _iteminfo_;
		}
		
		protected override void process()
		{
			
			RechargeManager.Response(this);
			
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			if (!iteminfo._validator_()) return false;
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(iteminfo);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Fills the record in place instead of replacing it.
			iteminfo.unmarshal(_os_);
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScShopDiscountAdd)
			{
				ScShopDiscountAdd _o_ = (ScShopDiscountAdd)_o1_;
				if (!iteminfo.Equals(_o_.iteminfo)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += iteminfo.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(iteminfo).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScShopDiscountAdd _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = iteminfo.CompareTo(_o_.iteminfo);
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScShopDiscountAdd();
			}
		}
	}
}
