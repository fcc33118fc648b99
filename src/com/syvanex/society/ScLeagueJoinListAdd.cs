/*
 * Carries one Property record together with a role id as message type 1310829, and passes itself
 * to MatchManager.Response once processed. On the wire the Property comes first and the role id
 * follows as an int. marshal writes them in that order, and unmarshal reads them back in the same
 * order into the Property that the default constructor creates.
 */
namespace com.syvanex.society
{
	public class ScLeagueJoinListAdd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310829;
		public  com.syvanex.user.Property info;
		public  int roleid;
		public ScLeagueJoinListAdd()
		{
			info = new com.syvanex.user.Property();
		}
		public ScLeagueJoinListAdd(com.syvanex.user.Property _info_, int _roleid_)
		{
			info = _info_;
			roleid = _roleid_;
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
			if (!info._validator_()) return false;
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(info);
			_os_.marshal(roleid);
			return _os_;
		}
		/// <summary>
		/// Reads into the existing info object rather than a new one, so the default constructor's
		/// allocation must already have run, as it does for instances from Factory.Create.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			info.unmarshal(_os_);
			roleid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueJoinListAdd)
			{
				ScLeagueJoinListAdd _o_ = (ScLeagueJoinListAdd)_o1_;
				if (!info.Equals(_o_.info)) return false;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Adds the Property hash to roleid; in C#'s default unchecked context an int overflow
		/// wraps instead of throwing.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += info.GetHashCode();
			_h_ += roleid;
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(info).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueJoinListAdd(); }
		}
	}
}
