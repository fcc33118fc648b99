/*
 * Message type 1310807 reporting a leave type and a role id, both plain ints, which process hands
 * to MatchManager.Response. marshal writes leavetype and then roleid, and unmarshal reads them in
 * that order, so the two must change together. The nested Factory builds the empty instance that
 * unmarshal fills.
 */
namespace com.syvanex.society
{
	public class ScLeagueLeave : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310807;
		public  int leavetype;
		public  int roleid;
		public ScLeagueLeave()
		{
		}
		public ScLeagueLeave(int _leavetype_, int _roleid_)
		{
			leavetype = _leavetype_;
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
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(leavetype);
			_os_.marshal(roleid);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			leavetype = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueLeave)
			{
				ScLeagueLeave _o_ = (ScLeagueLeave)_o1_;
				if (leavetype != _o_.leavetype) return false;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			// The hash is the plain sum of the two fields, so (1, 5) and (5, 1) share hash 6;
			// Equals still tells them apart by comparing each field.
			int _h_ = 0;
			_h_ += leavetype;
			_h_ += roleid;
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(leavetype).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// 比较大小，只有在map/set中可能会用到。
		/// </summary>
		public int CompareTo(ScLeagueLeave _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The difference in leavetype decides the order, and roleid is used only when the
			// types are equal.
			_c_ = leavetype - _o_.leavetype;
			if (0 != _c_) return _c_;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueLeave(); }
		}
	}
}
