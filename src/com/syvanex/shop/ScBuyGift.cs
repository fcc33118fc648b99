/*
 * Carries one gift id as a network message: a Factory builds an empty instance, unmarshal reads
 * giftid from the stream, and process passes that id to ActivityManager.BuyGift.
 */
namespace com.syvanex.shop
{
	public class ScBuyGift : xio.Protocol
	{
		/// <summary>
		/// Must match the value returned by getType, because both identify this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048591;
		
		public ScBuyGift()
		{
		}
		
		public ScBuyGift(int _giftid_)
		{
			giftid = _giftid_;
		}
		
		protected override void process()
		{
			ActivityManager.BuyGift(giftid);
		}
		
		public override int getType()
		{
			return 1048591;
		}
		
		public int giftid;
		
		/// <summary>
		/// Accepts every instance without looking at giftid.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The only field, giftid, goes out as one int; unmarshal reads the same single int
			// back.
			_os_.marshal(giftid);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			giftid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScBuyGift)
			{
				ScBuyGift _o_ = (ScBuyGift)_o1_;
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
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the id followed by a comma, so giftid 12 becomes "(12,)".
			_sb_.Append(giftid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScBuyGift _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Returns the difference of gift ids: 2 against 9 gives -7, so this instance sorts
			// first.
			_c_ = giftid - _o_.giftid;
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
				return new ScBuyGift();
			}
		}
	}
}
