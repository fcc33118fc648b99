/*
 * Carries a map from int keys to Property records as message type 1310828. The default constructor
 * creates the empty map that unmarshal fills. unmarshal reads a compact count, then that many key
 * and Property pairs, and marshal writes the same layout, so the two must change together. Once
 * decoded, process hands the whole message to MatchManager.Response, and the nested Factory
 * supplies the empty instance used for decoding.
 */
namespace com.syvanex.society
{
	public class ScLeagueJoinList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310828;
		public  System.Collections.Generic.Dictionary<int, com.syvanex.user.Property> infos;
		public ScLeagueJoinList()
		{
			infos = new System.Collections.Generic.Dictionary<int, com.syvanex.user.Property>();
		}
		public ScLeagueJoinList(System.Collections.Generic.Dictionary<int, com.syvanex.user.Property> _infos_)
		{
			infos = _infos_;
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
		/// Returns false as soon as any Property value fails its own check; an empty map passes.
		/// </summary>
		public bool _validator_() 
		{
			foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.user.Property> _v_ in infos)
			{
				if (!_v_.Value._validator_()) return false;
			}
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(infos.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.user.Property> _b1_ in infos)
			{
				_os_.marshal(_b1_.Key);
				_os_.marshal(_b1_.Value);
			}
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			{
				// unmarshal adds to whatever the map already holds, and Dictionary.Add throws on a
				// repeated key, so decoding needs a fresh instance and a stream whose keys are all
				// distinct.
				int _n1_ = (int)_os_.uncompact_uint32();
				for (;_n1_ > 0; --_n1_)
				{
					int _k2_ = _os_.unmarshal_int();
					com.syvanex.user.Property _v2_ = new com.syvanex.user.Property();
					_v2_.unmarshal(_os_);
					infos.Add(_k2_, _v2_);
				}
			}
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueJoinList)
			{
				ScLeagueJoinList _o_ = (ScLeagueJoinList)_o1_;
				if (!infos.Equals(_o_.infos)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += infos.GetHashCode();
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(infos).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueJoinList(); }
		}
	}
}
