/*
 * Carries one giftid int that marshal writes and unmarshal reads back, and process does nothing.
 * Equals, GetHashCode, ToString and CompareTo all use giftid alone.
 */
namespace com.syvanex.shop
{
	using com.syvanex.io;
	using System.Text;
	
	/** 
	 * 购买礼包
	 */
	public class CsBuyGift : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048590;
		
		/// <summary>
		/// The parameterless constructor leaves giftid at 0, the value a Factory-made instance
		/// holds until unmarshal runs.
		/// </summary>
		public CsBuyGift()
		{
		}
		
		public CsBuyGift(int _giftid_)
		{
			giftid = _giftid_;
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
			_os_.marshal(giftid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			giftid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsBuyGift)
			{
				CsBuyGift _o_ = (CsBuyGift)_o1_;
				if (giftid != _o_.giftid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += giftid;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// A giftid of 7 prints as "(7,)".
			_sb_.Append(giftid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(CsBuyGift _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// 7 against 7 gives 0, which is returned either way once the ids are equal.
			_c_ = giftid - _o_.giftid;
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
				return new CsBuyGift();
			}
		}
		
		
		public int giftid;
	}
}
