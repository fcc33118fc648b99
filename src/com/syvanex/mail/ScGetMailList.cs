/*
 * Carries a linked list of MailSummuryInfo entries, framed as a compact count followed by each
 * entry. unmarshal appends entries with AddLast in the order read, so the list keeps the sender's
 * order. process passes the object to MailManager.Response.
 */
namespace com.syvanex.mail
{
	using com.syvanex.io;
	using System.Collections.Generic;
	using System.Text;
	
	public class ScGetMailList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2818051;
		
		public ScGetMailList()
		{
			// unmarshal appends to this list, so it must exist and start empty for a decoded
			// message to hold only what was read.
			maillist = new LinkedList<MailSummuryInfo>();
		}
		
		public ScGetMailList(LinkedList<MailSummuryInfo> _maillist_)
		{
			maillist = _maillist_;
		}
		
		protected override void process()
		{
			MailManager.Response(this);
		}
		
		/** 
	 * 协议类型
	 */
		public override int getType() 
		{ 
			return PROTOCOL_TYPE;
		}
		
		/** 
		* 校验方法
		*/ 
		public bool _validator_()
		{
			bool _v_ = true;
			// The result is true only if every entry validates, and it stays true for an empty
			// list.
			foreach (MailSummuryInfo _v_1 in maillist) _v_ = _v_ && _v_1._validator_();
			return _v_;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.compact_uint32(maillist.Count);
			foreach (MailSummuryInfo _v_ in maillist)
				_os_.marshal(_v_);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// A count of 3 runs the loop three times, each time building a new entry and letting
			// it read itself from the stream.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_)
			{
				MailSummuryInfo _v_ = new MailSummuryInfo();
				_v_.unmarshal(_os_);
				maillist.AddLast(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGetMailList)
			{
				ScGetMailList _o_ = (ScGetMailList)_o1_;
				if (!maillist.Equals(_o_.maillist)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += maillist.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(maillist).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new ScGetMailList();
			}
		}
		
		
		public LinkedList<MailSummuryInfo> maillist;
	}
}
