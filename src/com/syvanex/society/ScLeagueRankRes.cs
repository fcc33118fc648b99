/*
 * Message type 1310839 carrying a single result code that process acts on directly instead of
 * forwarding it. A result of 0 calls RankManager.Create(2) and loads the QualifyingWindow. Any
 * other value starts a coroutine on WindowMgr.current that waits one second and then shows
 * Callboard entry 30065. The code is one int on the wire.
 */
namespace com.syvanex.society
{
	public class ScLeagueRankRes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310839;
		public  int res;
		/// <summary>
		/// A named non-zero code; process handles every non-zero code the same way.
		/// </summary>
		public const int RES_WRONGTIME=1;
		public ScLeagueRankRes()
		{
		}
		public ScLeagueRankRes(int _res_)
		{
			res = _res_;
		}
		protected override void process()
		{
			//deliver
            if (res == 0)
            {
                RankManager.Create(2);
                WindowMgr.LoadWindow("QualifyingWindow");
            }
            else
            {
                // The coroutine runs on the current window's behaviour, so Unity stops it if that
                // object is destroyed or deactivated before the delay ends.
                WindowMgr.current.StartCoroutine(DelayPromote());
            }
		}

        private System.Collections.IEnumerator DelayPromote()
        {
             // WaitForSeconds uses scaled time, so the one-second delay stretches or stops with
             // Time.timeScale.
             yield return new UnityEngine.WaitForSeconds(1f);
             Callboard.Show(30065);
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
			if (_o1_ is ScLeagueRankRes)
			{
				ScLeagueRankRes _o_ = (ScLeagueRankRes)_o1_;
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
		public int CompareTo(ScLeagueRankRes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = res - _o_.res;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueRankRes(); }
		}
	}
}
