/*
 * Message type 1310803 holding two ints, a kickout type and the role id it applies to, which
 * process forwards to MatchManager.Response. Both fields go on the wire as ints in declaration
 * order, and unmarshal must read them back in that same order. Equality, hashing and CompareTo all
 * work on the same pair of fields.
 */
namespace com.syvanex.society
{
	/// <summary>
	/// 踢出
	/// </summary>
	public class ScLeagueKickout : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310803;
		public  int kickouttype;
		public  int kickoutroleid;
		public ScLeagueKickout()
		{
		}
		public ScLeagueKickout(int _kickouttype_, int _kickoutroleid_)
		{
			kickouttype = _kickouttype_;
			kickoutroleid = _kickoutroleid_;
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
		/// No field has a constraint, so any decoded pair passes.
		/// </summary>
		public bool _validator_() 
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(kickouttype);
			_os_.marshal(kickoutroleid);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			kickouttype = _os_.unmarshal_int();
			kickoutroleid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueKickout)
			{
				ScLeagueKickout _o_ = (ScLeagueKickout)_o1_;
				if (kickouttype != _o_.kickouttype) return false;
				if (kickoutroleid != _o_.kickoutroleid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += kickouttype;
			_h_ += kickoutroleid;
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(kickouttype).Append(",");
			_sb_.Append(kickoutroleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// 比较大小，只有在map/set中可能会用到。
		/// </summary>
		public int CompareTo(ScLeagueKickout _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by kickouttype first and by kickoutroleid only on a tie. Types 1 and 2 give a
			// negative result whatever the role ids are, while equal types 3 and 3 with role ids
			// 10 and 7 give 3.
			_c_ = kickouttype - _o_.kickouttype;
			if (0 != _c_) return _c_;
			_c_ = kickoutroleid - _o_.kickoutroleid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueKickout(); }
		}
	}
}
