/*
 * Carries a role name and a gift id; once unmarshal has filled both, process passes the whole
 * message to UserManager.Response. The name is sent first as a "utf-16" string, then the id as an
 * int.
 */
namespace com.syvanex.shop
{
	public class ScBuyGiftBrd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048626;
		
		public ScBuyGiftBrd()
		{
			// An empty name lets Equals, GetHashCode and ToString run on a factory-built instance
			// before unmarshal sets rolename.
			rolename = "";
		}
		
		public ScBuyGiftBrd(string _rolename_, int _giftid_)
		{
			rolename = _rolename_;
			giftid = _giftid_;
		}
		
		protected override void process()
		{
			UserManager.Response(this);
		}
		
		public override int getType()
		{
			return 1048626;
		}
		
		public string rolename;
		public int giftid;
		
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The encoding name here and in unmarshal must agree, and the string must stay ahead
			// of the int.
			_os_.marshal(rolename, "utf-16");
			_os_.marshal(giftid);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			rolename = _os_.unmarshal_String("utf-16");
			giftid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScBuyGiftBrd)
			{
				ScBuyGiftBrd _o_ = (ScBuyGiftBrd)_o1_;
				if (!rolename.Equals(_o_.rolename)) return false;
				if (giftid != _o_.giftid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Adds the name's string hash to giftid.
			_h_ += rolename.GetHashCode();
			_h_ += giftid;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Shows only the name's length after "T", not its text: name "abc" with gift 7 prints
			// "(T3,7,)".
			_sb_.Append("T").Append(rolename.Length).Append(",");
			_sb_.Append(giftid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new ScBuyGiftBrd();
			}
		}
	}
}
