/*
 * Message type 1310825 carrying a map from int keys to LeagueChartSimpleInfo entries, handed to
 * MatchManager.Response when processed. On the wire it is a compact entry count followed by key
 * and value pairs in the dictionary's enumeration order. unmarshal reads that many pairs and adds
 * each one to the map that the default constructor created, and Factory supplies that empty
 * instance.
 */
namespace com.syvanex.society
{
	public class ScLeagueRecommendTeam : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310825;
		public  System.Collections.Generic.Dictionary<int, LeagueChartSimpleInfo> teams;
		public ScLeagueRecommendTeam()
		{
			teams = new System.Collections.Generic.Dictionary<int, LeagueChartSimpleInfo>();
		}
		public ScLeagueRecommendTeam(System.Collections.Generic.Dictionary<int, LeagueChartSimpleInfo> _teams_)
		{
			teams = _teams_;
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
		/// Checks each team entry and stops at the first invalid one; an empty map is valid.
		/// </summary>
		public bool _validator_() 
		{
			foreach (System.Collections.Generic.KeyValuePair<int, LeagueChartSimpleInfo> _v_ in teams)
			{
				if (!_v_.Value._validator_()) return false;
			}
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(teams.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, LeagueChartSimpleInfo> _b1_ in teams)
			{
				_os_.marshal(_b1_.Key);
				_os_.marshal(_b1_.Value);
			}
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			{
				int _n1_ = (int)_os_.uncompact_uint32();
				for (;_n1_ > 0; --_n1_)
				{
					int _k2_ = _os_.unmarshal_int();
					LeagueChartSimpleInfo _v2_ = new LeagueChartSimpleInfo();
					_v2_.unmarshal(_os_);
					// Add throws ArgumentException on a repeated key, so a stream that lists the
					// same key twice stops decoding part-way.
					teams.Add(_k2_, _v2_);
				}
			}
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueRecommendTeam)
			{
				ScLeagueRecommendTeam _o_ = (ScLeagueRecommendTeam)_o1_;
				// Dictionary keeps reference equality, so two separately decoded messages with
				// identical contents do not compare equal here.
				if (!teams.Equals(_o_.teams)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += teams.GetHashCode();
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(teams).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueRecommendTeam(); }
		}
	}
}
