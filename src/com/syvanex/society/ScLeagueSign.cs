/*
 * Message type 1310809 carrying one int result code, which process forwards to
 * MatchManager.Response. The constants name the codes for this message: 0 for success and 1 to 3
 * for the named failures. The code travels as a single int.
 */
namespace com.syvanex.society
{
	public class ScLeagueSign : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310809;
		public  int res;
		/// <summary>
		/// Only these four values are named; unmarshal accepts any int without checking it against
		/// them.
		/// </summary>
		public const int SUCCESS=0;
		public const int ERR_MEMBER_NOTENOUGH=1;
		public const int ERR_TIME_OUT=2;
		public const int ERR_NOT_CAPTAIN=3;
		public ScLeagueSign()
		{
		}
		public ScLeagueSign(int _res_)
		{
			res = _res_;
		}
		protected override void process()
		{
			//deliver
			MatchManager.Response(this);
			
		}
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_() 
		{
			// res is not range-checked here.
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(res);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			res = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueSign)
			{
				ScLeagueSign _o_ = (ScLeagueSign)_o1_;
				if (res != _o_.res) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += res;
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(res).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// 比较大小，只有在map/set中可能会用到。
		/// </summary>
		public int CompareTo(ScLeagueSign _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by the raw code, so SUCCESS sorts before ERR_MEMBER_NOTENOUGH, which sorts
			// before ERR_TIME_OUT.
			_c_ = res - _o_.res;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueSign(); }
		}
	}
}
