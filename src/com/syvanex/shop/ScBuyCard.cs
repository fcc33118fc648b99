/*
 * Carries one card id as a network message: a Factory builds an empty instance, unmarshal fills
 * cardid from the stream, and process hands the id to ActivityManager.BuyCard.
 */
namespace com.syvanex.shop
{
	public class ScBuyCard : xio.Protocol
	{
		/// <summary>
		/// Must stay equal to the literal that getType returns, since both name this message type.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048594;
		
		public ScBuyCard()
		{
		}
		
		public ScBuyCard(int _cardid_)
		{
			cardid = _cardid_;
		}
		
		protected override void process()
		{
			ActivityManager.BuyCard(cardid);
		}
		
		public override int getType()
		{
			return 1048594;
		}
		
		public int cardid;
		
		/// <summary>
		/// Accepts every instance; no field is checked.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		/// <summary>
		/// Writes cardid as a single int, and unmarshal reads it back in the same position.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(cardid);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			cardid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScBuyCard)
			{
				ScBuyCard _o_ = (ScBuyCard)_o1_;
				if (cardid != _o_.cardid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// The hash is the card id itself, so cardid 5 hashes to 5.
			int _h_ = 0;
			_h_ += cardid;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cardid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScBuyCard _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Orders by the difference of card ids: 7 against 3 gives 4, so this instance sorts
			// after.
			_c_ = cardid - _o_.cardid;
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
				return new ScBuyCard();
			}
		}
	}
}
