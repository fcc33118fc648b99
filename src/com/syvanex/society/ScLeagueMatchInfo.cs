/*
 * Message type 1310820 carrying an ordered list of LeagueMatchPairInfo entries plus a stage
 * number, forwarded to MatchManager.Response when processed. The wire form is a compact count,
 * then each entry in list order, then the stage int. unmarshal rebuilds the list with AddLast, so
 * the wire order is kept, and it appends to the empty list that the default constructor creates.
 */
namespace com.syvanex.society
{
	/// <summary>
	/// 全名成员信息 半决赛和决赛阶段的信息
	/// </summary>
	public class ScLeagueMatchInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310820;
		public  System.Collections.Generic.LinkedList<LeagueMatchPairInfo> matchinfo;
		public  int stage;
		public ScLeagueMatchInfo()
		{
			matchinfo = new System.Collections.Generic.LinkedList<LeagueMatchPairInfo>();
		}
		public ScLeagueMatchInfo(System.Collections.Generic.LinkedList<LeagueMatchPairInfo> _matchinfo_, int _stage_)
		{
			matchinfo = _matchinfo_;
			stage = _stage_;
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
		/// Fails on the first entry whose own check fails; an empty list is valid.
		/// </summary>
		public bool _validator_() 
		{
			foreach (LeagueMatchPairInfo _v_ in matchinfo)
			{
				if (!_v_._validator_()) return false;
			}
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(matchinfo.Count);
			foreach (LeagueMatchPairInfo _v_ in matchinfo)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(stage);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			{
				int _n1_ = (int)_os_.uncompact_uint32();
				for (;_n1_ > 0; --_n1_)
				{
					LeagueMatchPairInfo _v_ = new LeagueMatchPairInfo();
					_v_.unmarshal(_os_);
					matchinfo.AddLast(_v_);
				}
			}
			// stage comes after the entries, so it can only be read once every entry has been
			// consumed.
			stage = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueMatchInfo)
			{
				ScLeagueMatchInfo _o_ = (ScLeagueMatchInfo)_o1_;
				// LinkedList does not override Equals, so this holds only when both messages share
				// the same list instance.
				if (!matchinfo.Equals(_o_.matchinfo)) return false;
				if (stage != _o_.stage) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += matchinfo.GetHashCode();
			_h_ += stage;
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(matchinfo).Append(",");
			_sb_.Append(stage).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueMatchInfo(); }
		}
	}
}
