/*
 * Carries one CashItem; process passes the message to RechargeManager.Response. Marshalling,
 * validation, equality, hashing, printing and ordering all delegate to that item.
 */
namespace com.syvanex.shop
{
	public class ScCashListUpdate : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048627;
		
		public ScCashListUpdate()
		{
			// Unmarshal fills this object in place, so a Factory-built instance needs a non-null
			// item before it reads.
			cashitem = new CashItem();
		}
		
		/// <summary>
		/// Stores the caller's item by reference, so later changes to it show up in this message.
		/// </summary>
		public ScCashListUpdate(CashItem _cashitem_)
		{
			cashitem = _cashitem_;
		}
		
		protected override void process()
		{
			RechargeManager.Response(this);
		}
		
		public override int getType()
		{
			return 1048627;
		}
		
		public CashItem cashitem;
		
		public bool _validator_()
		{
			// Valid exactly when the contained item passes its own check.
			if (!cashitem._validator_()) return false;
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(cashitem);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Reads into the existing item instead of creating a new one.
			cashitem.unmarshal(_os_);
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScCashListUpdate)
			{
				ScCashListUpdate _o_ = (ScCashListUpdate)_o1_;
				if (!cashitem.Equals(_o_.cashitem)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += cashitem.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cashitem).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScCashListUpdate _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Ordering comes entirely from CashItem's CompareTo.
			_c_ = cashitem.CompareTo(_o_.cashitem);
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
				return new ScCashListUpdate();
			}
		}
	}
}
