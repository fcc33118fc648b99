/*
 * Message type 1310838 carrying two ints, a point value and a count of remaining fights, which
 * process passes to MatchManager.Response. marshal writes point before leftfightnum, and unmarshal
 * reads them in the same order; if one side is swapped, each value lands in the other's field.
 * Equals, GetHashCode and CompareTo all cover both fields.
 */
namespace com.syvanex.society
{
	/// <summary>
	/// 变化的排行信息和剩余挑战次数
	/// </summary>
	public class ScLeagueRankInfoChange : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310838;
		public  int point;
		public  int leftfightnum;
		public ScLeagueRankInfoChange()
		{
		}
		public ScLeagueRankInfoChange(int _point_, int _leftfightnum_)
		{
			point = _point_;
			leftfightnum = _leftfightnum_;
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
		
		/// <summary>
		/// Neither field is range-checked here, so negative values are accepted.
		/// </summary>
		public bool _validator_() 
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(point);
			_os_.marshal(leftfightnum);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			point = _os_.unmarshal_int();
			leftfightnum = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueRankInfoChange)
			{
				ScLeagueRankInfoChange _o_ = (ScLeagueRankInfoChange)_o1_;
				if (point != _o_.point) return false;
				if (leftfightnum != _o_.leftfightnum) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Because the fields are summed, point 10 with 2 fights left and point 2 with 10
			// fights left share hash 12.
			_h_ += point;
			_h_ += leftfightnum;
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(point).Append(",");
			_sb_.Append(leftfightnum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// 比较大小，只有在map/set中可能会用到。
		/// </summary>
		public int CompareTo(ScLeagueRankInfoChange _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// point decides first, and leftfightnum only breaks ties: equal points of 100 with 3
			// and 1 fights left give 2.
			_c_ = point - _o_.point;
			if (0 != _c_) return _c_;
			_c_ = leftfightnum - _o_.leftfightnum;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueRankInfoChange(); }
		}
	}
}
