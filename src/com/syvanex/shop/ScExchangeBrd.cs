/*
 * Carries a role name and an exchange id; after unmarshal, process passes both to
 * ActivityManager.ExchangeBrd. The name goes on the wire first as a "utf-16" string, then the id
 * as an int.
 */
namespace com.syvanex.shop
{
	public class ScExchangeBrd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048610;
		
		public ScExchangeBrd()
		{
			// An empty name keeps Equals, GetHashCode and ToString from dereferencing null on a
			// factory-built instance before unmarshal runs.
			rolename = "";
		}
		
		public ScExchangeBrd(string _rolename_, int _exchangeid_)
		{
			rolename = _rolename_;
			exchangeid = _exchangeid_;
		}
		
		protected override void process()
		{
			ActivityManager.ExchangeBrd(rolename, exchangeid);
		}
		
		public override int getType()
		{
			return 1048610;
		}
		
		public string rolename;
		public int exchangeid;
		
		/// <summary>
		/// Accepts every instance; neither the name nor the id is checked.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Unmarshal must use the same encoding name and read the string before the int.
			_os_.marshal(rolename, "utf-16");
			_os_.marshal(exchangeid);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			rolename = _os_.unmarshal_String("utf-16");
			exchangeid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScExchangeBrd)
			{
				ScExchangeBrd _o_ = (ScExchangeBrd)_o1_;
				if (!rolename.Equals(_o_.rolename)) return false;
				if (exchangeid != _o_.exchangeid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Adds the name's string hash to exchangeid.
			_h_ += rolename.GetHashCode();
			_h_ += exchangeid;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Shows the name's length after "T" rather than its text: name "ab" with exchange 9
			// prints "(T2,9,)".
			_sb_.Append("T").Append(rolename.Length).Append(",");
			_sb_.Append(exchangeid).Append(",");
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
				return new ScExchangeBrd();
			}
		}
	}
}
