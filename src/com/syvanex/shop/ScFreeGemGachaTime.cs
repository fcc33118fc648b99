/*
 * Carries a remaintime int; a Factory builds an empty instance, unmarshal reads the value, and
 * process passes it to ActivityManager.FreeGem.
 */
namespace com.syvanex.shop
{
	public class ScFreeGemGachaTime : xio.Protocol
	{
		/// <summary>
		/// Must stay equal to what getType returns, since both name this message type.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048652;
		
		public ScFreeGemGachaTime()
		{
		}
		
		public ScFreeGemGachaTime(int _remaintime_)
		{
			remaintime = _remaintime_;
		}
		
		protected override void process()
		{
			ActivityManager.FreeGem(remaintime);
		}
		
		public override int getType()
		{
			return 1048652;
		}
		
		public int remaintime;
		
		/// <summary>
		/// Accepts every instance; zero or negative values are passed through unchanged.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Writes remaintime as one int, and unmarshal reads the same single int.
			_os_.marshal(remaintime);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			remaintime = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScFreeGemGachaTime)
			{
				ScFreeGemGachaTime _o_ = (ScFreeGemGachaTime)_o1_;
				if (remaintime != _o_.remaintime) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is remaintime itself, so 300 hashes to 300.
			_h_ += remaintime;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the value followed by a comma, giving "(300,)".
			_sb_.Append(remaintime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScFreeGemGachaTime _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Returns the difference: 300 against 100 gives 200, so this instance sorts after.
			_c_ = remaintime - _o_.remaintime;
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
				return new ScFreeGemGachaTime();
			}
		}
	}
}
