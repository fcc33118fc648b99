/*
 * Carries a single count, ticketnum, and passes it to ActivityManager.LuckyTicketSync when
 * processed. The wire form is one int, written by marshal and read back by unmarshal.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScLuckyTicketSync
	public class ScLuckyTicketSync : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048596;
		
		//拥有的奇幸券数量
		public int ticketnum;
		
		public ScLuckyTicketSync()
		{
		}
		
		public ScLuckyTicketSync(
			int _ticketnum_)
		{
			this.ticketnum = _ticketnum_;
		}
		
		protected override void process()
		{
			
			// Only the number is handed on, not the message object.
			ActivityManager.LuckyTicketSync(ticketnum);
			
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
			_os_.marshal(ticketnum);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// unmarshal overwrites ticketnum outright, so a reused instance keeps no earlier
			// value.
			ticketnum = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLuckyTicketSync)
			{
				ScLuckyTicketSync _o_ = (ScLuckyTicketSync)_o1_;
				if (ticketnum != _o_.ticketnum) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += ticketnum;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(ticketnum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScLuckyTicketSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The result is negative when this count is smaller, e.g. 3 against 8 gives -5.
			_c_ = ticketnum - _o_.ticketnum;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScLuckyTicketSync();
			}
		}
	}
}
