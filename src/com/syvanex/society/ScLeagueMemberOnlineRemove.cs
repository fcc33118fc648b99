/*
 * Message type 1310823 holding one role id, which marshal encodes as a single int and unmarshal
 * decodes, and which process then passes to MatchManager.Response. Apart from its class and type
 * number it has the same shape as the online-add message, so the type number is what tells the two
 * apart.
 */
namespace com.syvanex.society
{
	/// <summary>
	/// 有成员退出成功后 服务器会发送在线成员角色id移除协议
	/// </summary>
	public class ScLeagueMemberOnlineRemove : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310823;
		public  int roleid;
		public ScLeagueMemberOnlineRemove()
		{
		}
		public ScLeagueMemberOnlineRemove(int _roleid_)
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
		
		public bool _validator_() 
		{
			// Any int role id is accepted.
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
			if (_o1_ is ScLeagueMemberOnlineRemove)
			{
				ScLeagueMemberOnlineRemove _o_ = (ScLeagueMemberOnlineRemove)_o1_;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash equals roleid, which keeps it consistent with Equals, since Equals compares
			// nothing else.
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
		public int CompareTo(ScLeagueMemberOnlineRemove _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// A negative result puts this message before the other one: role id 2 against 9 gives
			// -7.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueMemberOnlineRemove(); }
		}
	}
}
