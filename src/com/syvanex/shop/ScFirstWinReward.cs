/*
 * Carries a times value; a Factory builds an empty instance, unmarshal reads it, and process
 * passes it to LimitData.SynFirstWin.
 */
namespace com.syvanex.shop
{
	public class ScFirstWinReward : xio.Protocol
	{
		/// <summary>
		/// Must match the value getType returns, because both identify this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048611;
		
		public ScFirstWinReward()
		{
		}
		
		public ScFirstWinReward(int _times_)
		{
			times = _times_;
		}
		
		protected override void process()
		{
			LimitData.SynFirstWin(times);
		}
		
		public override int getType()
		{
			return 1048611;
		}
		
		public int times;
		
		/// <summary>
		/// Accepts every instance; times is not range-checked.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Sends times as a single int, and unmarshal reads it back the same way.
			_os_.marshal(times);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			times = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScFirstWinReward)
			{
				ScFirstWinReward _o_ = (ScFirstWinReward)_o1_;
				if (times != _o_.times) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is times itself, so 2 hashes to 2.
			_h_ += times;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the value followed by a comma, giving "(2,)".
			_sb_.Append(times).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScFirstWinReward _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Returns the difference of times: 1 against 3 gives -2.
			_c_ = times - _o_.times;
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
				return new ScFirstWinReward();
			}
		}
	}
}
