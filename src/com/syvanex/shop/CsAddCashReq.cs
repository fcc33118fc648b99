/*
 * Holds one cashitemid int that marshal writes and unmarshal reads as a single int. process is
 * empty, so receiving it triggers nothing here. Equals, GetHashCode, ToString and CompareTo each
 * depend only on cashitemid.
 */
namespace com.syvanex.shop
{
	using com.syvanex.io;
	using System.Text;
	
	/** 
	 * 现金充值请求
	 */
	public class CsAddCashReq : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048580;
		
		/// <summary>
		/// Without arguments, cashitemid stays 0 until unmarshal fills it from the stream.
		/// </summary>
		public CsAddCashReq()
		{
		}
		
		public CsAddCashReq(int _cashitemid_)
		{
			cashitemid = _cashitemid_;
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
			_os_.marshal(cashitemid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			cashitemid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsAddCashReq)
			{
				CsAddCashReq _o_ = (CsAddCashReq)_o1_;
				if (cashitemid != _o_.cashitemid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += cashitemid;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cashitemid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(CsAddCashReq _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The difference of ids decides order, and matching ids such as 10 against 10 give 0,
			// which is returned either way.
			_c_ = cashitemid - _o_.cashitemid;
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
				// The Factory yields this blank request so unmarshal can read cashitemid into it.
				return new CsAddCashReq();
			}
		}
		
		
		public int cashitemid;
	}
}
