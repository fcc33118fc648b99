/*
 * Carries one mail's id, body text, sender text and a list of MailAttachInfo entries. marshal
 * writes mailid, the two strings as utf-16, a compact count and then each entry. unmarshal reads
 * the same sequence, so the field order in both methods must stay aligned. process hands the
 * filled object to MailManager.Response.
 */
namespace com.syvanex.mail
{
	using com.syvanex.io;
	using System.Collections.Generic;
	using System.Text;
	
	public class ScGetMailDetail : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2818053;
		
		public ScGetMailDetail()
		{
			content = string.Empty;
			sender = string.Empty;
			// The Factory path relies on this empty list, because unmarshal adds to attachlist
			// rather than replacing it.
			attachlist = new List<MailAttachInfo>();
		}
		
		public ScGetMailDetail(int _mailid_, string _content_, string _sender_, List<MailAttachInfo> _attachlist_)
		{
			mailid = _mailid_;
			content = _content_;
			sender = _sender_;
			attachlist = _attachlist_;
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
			// && short-circuits, so once one entry fails, the later entries' validators are not
			// called; an empty list validates as true.
			foreach (MailAttachInfo _v_1 in attachlist) _v_ = _v_ && _v_1._validator_();
			return _v_;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(mailid);
			_os_.marshal(content, "utf-16");
			_os_.marshal(sender, "utf-16");
			// The count goes first so the reader knows how many entries follow; two attachments
			// write 2, then two entry records.
			_os_.compact_uint32(attachlist.Count);
			foreach (MailAttachInfo _v_ in attachlist)
				_os_.marshal(_v_);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			mailid = _os_.unmarshal_int();
			content = _os_.unmarshal_String("utf-16");
			sender = _os_.unmarshal_String("utf-16");
			// The count read back drives the loop down to zero, so a count of 0 adds nothing.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_)
			{
				MailAttachInfo _v_ = new MailAttachInfo();
				_v_.unmarshal(_os_);
				attachlist.Add(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGetMailDetail)
			{
				ScGetMailDetail _o_ = (ScGetMailDetail)_o1_;
				if (mailid != _o_.mailid) return false;
				if (!content.Equals(_o_.content)) return false;
				if (!sender.Equals(_o_.sender)) return false;
				if (!attachlist.Equals(_o_.attachlist)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += mailid;
			_h_ += content.GetHashCode();
			_h_ += sender.GetHashCode();
			_h_ += attachlist.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(mailid).Append(",");
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append("T").Append(sender.Length).Append(",");
			// Appends the list's own ToString, which for a List is its type name rather than its
			// entries.
			_sb_.Append(attachlist).Append(",");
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
				return new ScGetMailDetail();
			}
		}
		
		
		public int mailid;
		public string content;
		public string sender;
		public List<MailAttachInfo> attachlist;
	}
}
