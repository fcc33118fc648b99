/*
 * Carries a gacha id and a role name; after unmarshal, process passes both to
 * UserManager.BroadcastGacha. The id goes on the wire first as an int, then the name as a "utf-16"
 * string, which is the reverse of the order ScBuyGiftBrd uses.
 */
namespace com.syvanex.shop
{
	public class ScGachaBrd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048650;
		
		public ScGachaBrd()
		{
			// An empty name keeps Equals, GetHashCode and ToString from dereferencing null on a
			// factory-built instance before unmarshal.
			rolename = "";
		}
		
		public ScGachaBrd(int _gachaid_, string _rolename_)
		{
			gachaid = _gachaid_;
			rolename = _rolename_;
		}
		
		protected override void process()
		{
			UserManager.BroadcastGacha(gachaid, rolename);
		}
		
		public override int getType()
		{
			return 1048650;
		}
		
		public int gachaid;
		public string rolename;
		
		/// <summary>
		/// Accepts every instance; the name may be empty.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(gachaid);
			// Unmarshal must read the int first and then the string with the same encoding name.
			_os_.marshal(rolename, "utf-16");
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			gachaid = _os_.unmarshal_int();
			rolename = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScGachaBrd)
			{
				ScGachaBrd _o_ = (ScGachaBrd)_o1_;
				if (gachaid != _o_.gachaid) return false;
				if (!rolename.Equals(_o_.rolename)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += gachaid;
			// Adds the name's string hash to gachaid.
			_h_ += rolename.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(gachaid).Append(",");
			// Shows only the name's length after "T": gacha 5 with name "abcd" prints "(5,T4,)".
			_sb_.Append("T").Append(rolename.Length).Append(",");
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
				return new ScGachaBrd();
			}
		}
	}
}
