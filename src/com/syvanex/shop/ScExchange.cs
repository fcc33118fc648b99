/*
 * Carries one exchange id; a Factory builds an empty instance, unmarshal reads exchangeid, and
 * process passes it to ActivityManager.DoExchange.
 */
namespace com.syvanex.shop
{
	public class ScExchange : xio.Protocol
	{
		/// <summary>
		/// Must stay equal to the value getType returns, since both identify this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048609;
		
		public ScExchange()
		{
		}
		
		public ScExchange(int _exchangeid_)
		{
			exchangeid = _exchangeid_;
		}
		
		protected override void process()
		{
			ActivityManager.DoExchange(exchangeid);
		}
		
		public override int getType()
		{
			return 1048609;
		}
		
		public int exchangeid;
		
		/// <summary>
		/// Accepts every instance; exchangeid is not checked.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Writes exchangeid as one int, and unmarshal reads the same single int back.
			_os_.marshal(exchangeid);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			exchangeid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScExchange)
			{
				ScExchange _o_ = (ScExchange)_o1_;
				if (exchangeid != _o_.exchangeid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the exchange id itself, so 4 hashes to 4.
			_h_ += exchangeid;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the id followed by a comma, so exchangeid 4 becomes "(4,)".
			_sb_.Append(exchangeid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScExchange _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Returns the difference of exchange ids: 1 against 6 gives -5.
			_c_ = exchangeid - _o_.exchangeid;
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
				return new ScExchange();
			}
		}
	}
}
