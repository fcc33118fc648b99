/*
 * Carries one gift id; a Factory builds an empty instance, unmarshal fills giftid, and process
 * passes the whole message to ActivityManager.Response.
 */
namespace com.syvanex.shop
{
	public class ScBuyVIPGift : xio.Protocol
	{
		/// <summary>
		/// Must match what getType returns, since both identify this message type.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048644;
		
		public ScBuyVIPGift()
		{
		}
		
		public ScBuyVIPGift(int _giftid_)
		{
			giftid = _giftid_;
		}
		
		protected override void process()
		{
			ActivityManager.Response(this);
		}
		
		public override int getType()
		{
			return 1048644;
		}
		
		public int giftid;
		
		/// <summary>
		/// Accepts every instance; giftid is not checked.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Sends giftid as one int, and unmarshal reads back exactly that one int.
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
			else if (_o1_ is ScBuyVIPGift)
			{
				ScBuyVIPGift _o_ = (ScBuyVIPGift)_o1_;
				if (giftid != _o_.giftid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash equals giftid, so gift 3 hashes to 3.
			_h_ += giftid;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(giftid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScBuyVIPGift _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Returns the gift id difference: 10 against 4 gives 6.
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
				return new ScBuyVIPGift();
			}
		}
	}
}
