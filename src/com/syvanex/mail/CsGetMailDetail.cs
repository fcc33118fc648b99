/*
 * Sends one mailid int, and marshal and unmarshal each touch only that int; process is empty. A
 * blank instance from the Factory compares by mailid through Equals, GetHashCode and CompareTo.
 */
namespace com.syvanex.mail
{
	using com.syvanex.io;
	using System.Text;
	
	public class CsGetMailDetail : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2818052;
		
		public CsGetMailDetail()
		{
		}
		
		public CsGetMailDetail(int _mailid_)
		{
			mailid = _mailid_;
		}
		
		protected override void process()
		{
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
			return _v_;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(mailid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			mailid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsGetMailDetail)
			{
				CsGetMailDetail _o_ = (CsGetMailDetail)_o1_;
				if (mailid != _o_.mailid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += mailid;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// A mailid of 9 prints as "(9,)", with the trailing comma coming from the per-field
			// pattern.
			_sb_.Append(mailid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(CsGetMailDetail _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns mailid minus the other's mailid, so 12 against 4 gives 8, a positive result
			// that places this one after.
			_c_ = mailid - _o_.mailid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new CsGetMailDetail();
			}
		}
		
		
		public int mailid;
	}
}
