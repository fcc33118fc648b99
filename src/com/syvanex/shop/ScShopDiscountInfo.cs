/*
 * Carries a list of ShopDiscountInfo records and passes the whole message to
 * RechargeManager.Response, as ScShopDiscountAdd and ScShopDiscountRemove also do. marshal writes
 * a compact count and then each record. unmarshal builds one new record per counted entry, lets it
 * decode itself and appends it in order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.shop
{
	//ScShopDiscountInfo
	public class ScShopDiscountInfo : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048628;
		
		public System.Collections.Generic.LinkedList<ShopDiscountInfo> items;
		
		public ScShopDiscountInfo()
		{
			// Created empty because unmarshal only appends to it.
			items = new System.Collections.Generic.LinkedList<ShopDiscountInfo>();
		}
		
		public ScShopDiscountInfo(
			System.Collections.Generic.LinkedList<ShopDiscountInfo> _items_)
		{
			this.items = _items_;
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
			// Returns false at the first record that fails its own check; an empty list is valid.
			foreach (ShopDiscountInfo _v_ in items)
				if (!_v_._validator_()) return false;
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(items.Count);
			foreach (ShopDiscountInfo _v_ in items)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// With a count of 3, three records are read and appended; any entries already in items
			// stay in front of them.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				ShopDiscountInfo _v_ = new ShopDiscountInfo();
				_v_.unmarshal(_os_);
				items.AddLast(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScShopDiscountInfo)
			{
				ScShopDiscountInfo _o_ = (ScShopDiscountInfo)_o1_;
				if (!items.Equals(_o_.items)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += items.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(items).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScShopDiscountInfo();
			}
		}
	}
}
