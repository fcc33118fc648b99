/*
 * Message type 1310822 carrying a single role id, written and read as one int and delivered to
 * MatchManager.Response when processed. The nested Factory supplies the empty instance that
 * unmarshal fills.
 */
namespace com.syvanex.society
{
	/// <summary>
	/// 全明星 在线的角色id集合 增加的时候发送这个协议
	/// </summary>
	public class ScLeagueMemberOnlineAdd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310822;
		public  int roleid;
		public ScLeagueMemberOnlineAdd()
		{
		}
		public ScLeagueMemberOnlineAdd(int _roleid_)
		{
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
		
		/// <summary>
		/// The role id has no constraint, so validation always succeeds.
		/// </summary>
		public bool _validator_() 
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(roleid);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueMemberOnlineAdd)
			{
				ScLeagueMemberOnlineAdd _o_ = (ScLeagueMemberOnlineAdd)_o1_;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			// The hash is the role id itself, so two messages with role id 42 both hash to 42 and
			// compare equal.
			int _h_ = 0;
			_h_ += roleid;
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// 比较大小，只有在map/set中可能会用到。
		/// </summary>
		public int CompareTo(ScLeagueMemberOnlineAdd _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The order is the difference of the role ids: 7 against 3 gives 4, and equal ids give
			// 0, which matches Equals.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			/// <summary>
			/// The instance returned here has roleid 0 until unmarshal overwrites it.
			/// </summary>
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueMemberOnlineAdd(); }
		}
	}
}
