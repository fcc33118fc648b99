/*
 * Carries a list of CashItem entries; process passes the message to RechargeManager.Response. On
 * the wire a compact unsigned count comes first, followed by each item marshalled by CashItem
 * itself.
 */
namespace com.syvanex.shop
{
	public class ScCashList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048579;
		
		public ScCashList()
		{
			// A Factory-built instance starts with this empty list, and unmarshal then appends
			// into it.
			cashs = new System.Collections.Generic.LinkedList<CashItem>();
		}
		
		/// <summary>
		/// Keeps a reference to the caller's list, so later changes to that list show up in this
		/// message.
		/// </summary>
		public ScCashList(System.Collections.Generic.LinkedList<CashItem> _cashs_)
		{
			cashs = _cashs_;
		}
		
		protected override void process()
		{
			RechargeManager.Response(this);
		}
		
		public override int getType()
		{
			return 1048579;
		}
		
		public System.Collections.Generic.LinkedList<CashItem> cashs;
		
		public bool _validator_()
		{
			// The list is valid only if every item passes its own check; an empty list passes.
			foreach (CashItem _v_ in cashs)
				if (!_v_._validator_()) return false;
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The count goes first so that unmarshal knows how many items follow.
			_os_.compact_uint32(cashs.Count);
			foreach (CashItem _v_ in cashs)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			{
				// A count of 0 skips the loop; otherwise each item is added after any entries
				// already in cashs, so reading into a used instance keeps the old entries.
				int _n_ = _os_.uncompact_uint32();
				for (;_n_ > 0; --_n_)
				{
					CashItem _v_ = new CashItem();
					_v_.unmarshal(_os_);
					cashs.AddLast(_v_);
				}
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScCashList)
			{
				ScCashList _o_ = (ScCashList)_o1_;
				if (!cashs.Equals(_o_.cashs)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += cashs.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cashs).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new ScCashList();
			}
		}
	}
}
