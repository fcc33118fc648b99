/*
 * Holds one cardid int, written and read as a single int, with an empty process. Equality, hash,
 * text form and ordering follow cardid alone.
 */
namespace com.syvanex.shop
{
	using com.syvanex.io;
	using System.Text;
	
	/** 
	 * 月卡购买请求
	 */
	public class CsBuyCard : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048593;
		
		public CsBuyCard()
		{
		}
		
		public CsBuyCard(int _cardid_)
		{
			cardid = _cardid_;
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
			// The whole body is this one int, so marshal and unmarshal stay in step by each
			// handling just cardid.
			_os_.marshal(cardid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			cardid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsBuyCard)
			{
				CsBuyCard _o_ = (CsBuyCard)_o1_;
				if (cardid != _o_.cardid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is cardid itself.
			_h_ += cardid;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cardid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(CsBuyCard _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// For example, cardid 2 against 5 gives -3.
			_c_ = cardid - _o_.cardid;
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
				// A blank card request for unmarshal to fill with cardid.
				return new CsBuyCard();
			}
		}
		
		
		public int cardid;
	}
}
