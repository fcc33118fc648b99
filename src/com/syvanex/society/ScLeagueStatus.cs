/*
 * Message type 1310831 reporting the league's current status, the current season, the number of
 * past seasons and a stage time. All four are ints, sent in that order and read back in the same
 * order, and process passes the decoded message to MatchManager.Response. The constants give the
 * values curstatus can be compared against: zero and negative numbers for START through END, and
 * positive numbers for the STAGE constants.
 */
namespace com.syvanex.society
{
	/// <summary>
	/// 整个联盟赛的比赛阶段
	/// </summary>
	public class ScLeagueStatus : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310831;
		public  int curstatus;
		public  int curseason;
		public  int historyseasonnum;
		public  int stagetime;
		/// <summary>
		/// The non-stage statuses count down from 0 to -4, so none of them is above zero and none
		/// can collide with a STAGE value.
		/// </summary>
		public const int START=0;
		public const int START_NOSIGN=-1;
		public const int QUALIFIER=-2;
		public const int QUALIFIER_NOSIGN=-3;
		public const int END=-4;
		/// <summary>
		/// Each STAGE value is half the number in its name, from STAGE32 at 16 down to STAGE2 at 1,
		/// so the value halves from one stage constant to the next.
		/// </summary>
		public const int STAGE32=16;
		public const int STAGE16=8;
		public const int STAGE8=4;
		public const int STAGE4=2;
		public const int STAGE2=1;
		public ScLeagueStatus()
		{
		}
		public ScLeagueStatus(int _curstatus_, int _curseason_, int _historyseasonnum_, int _stagetime_)
		{
			curstatus = _curstatus_;
			curseason = _curseason_;
			historyseasonnum = _historyseasonnum_;
			stagetime = _stagetime_;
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
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(curstatus);
			_os_.marshal(curseason);
			_os_.marshal(historyseasonnum);
			_os_.marshal(stagetime);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			curstatus = _os_.unmarshal_int();
			curseason = _os_.unmarshal_int();
			historyseasonnum = _os_.unmarshal_int();
			stagetime = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueStatus)
			{
				ScLeagueStatus _o_ = (ScLeagueStatus)_o1_;
				if (curstatus != _o_.curstatus) return false;
				if (curseason != _o_.curseason) return false;
				if (historyseasonnum != _o_.historyseasonnum) return false;
				if (stagetime != _o_.stagetime) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += curstatus;
			_h_ += curseason;
			_h_ += historyseasonnum;
			_h_ += stagetime;
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(curstatus).Append(",");
			_sb_.Append(curseason).Append(",");
			_sb_.Append(historyseasonnum).Append(",");
			_sb_.Append(stagetime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// 比较大小，只有在map/set中可能会用到。
		/// </summary>
		public int CompareTo(ScLeagueStatus _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Compares curstatus first, then curseason, historyseasonnum and stagetime in turn,
			// and returns the first non-zero difference; statuses -2 and 8 give -10 before the
			// season is looked at.
			_c_ = curstatus - _o_.curstatus;
			if (0 != _c_) return _c_;
			_c_ = curseason - _o_.curseason;
			if (0 != _c_) return _c_;
			_c_ = historyseasonnum - _o_.historyseasonnum;
			if (0 != _c_) return _c_;
			_c_ = stagetime - _o_.stagetime;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueStatus(); }
		}
	}
}
