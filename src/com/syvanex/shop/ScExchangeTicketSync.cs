/*
 * Carries a ticket count; a Factory builds an empty instance, unmarshal reads ticketnum, and
 * process passes that value to ActivityManager.ExchangeTicketSync.
 */
namespace com.syvanex.shop
{
	public class ScExchangeTicketSync : xio.Protocol
	{
		/// <summary>
		/// Must equal the literal returned by getType, since both identify this message type.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048595;
		
		public ScExchangeTicketSync()
		{
		}
		
		public ScExchangeTicketSync(int _ticketnum_)
		{
			ticketnum = _ticketnum_;
		}
		
		protected override void process()
		{
			ActivityManager.ExchangeTicketSync(ticketnum);
		}
		
		public override int getType()
		{
			return 1048595;
		}
		
		public int ticketnum;
		
		/// <summary>
		/// Accepts every instance, including negative counts.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The whole payload is ticketnum, written as one int and read back the same way.
			_os_.marshal(ticketnum);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			ticketnum = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScExchangeTicketSync)
			{
				ScExchangeTicketSync _o_ = (ScExchangeTicketSync)_o1_;
				if (ticketnum != _o_.ticketnum) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is ticketnum, so 20 hashes to 20.
			_h_ += ticketnum;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the count followed by a comma, giving "(20,)".
			_sb_.Append(ticketnum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScExchangeTicketSync _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Returns the difference of counts: 20 against 15 gives 5, so this instance sorts
			// after.
			_c_ = ticketnum - _o_.ticketnum;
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
				return new ScExchangeTicketSync();
			}
		}
	}
}
