/*
 * Carries the roleid of a role that is quitting and, on receipt, has ClientManager.RoleQuit handle
 * it. The message body is that one int. marshal writes it and unmarshal reads it back in the same
 * position on an instance from the Factory.
 */
namespace com.syvanex.gclient
{
	using com.syvanex.io;
	
	public class RoleQuit : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441901;
		public int roleid;
	
		//--------------
		public RoleQuit()
		{
		}
		public RoleQuit(int _roleid_)
		{
			roleid = _roleid_;
		}
		protected override void process()
		{
			// No level check is made, so ClientManager.RoleQuit receives every quit message
			// regardless of level state.
			ClientManager.RoleQuit(roleid);
		}
		//--------------
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			return true;
		}
		//--------------
		public override OctetsStream marshal( OctetsStream _os_ )
		{
			_os_.marshal(roleid);
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			roleid = _os_.unmarshal_int();
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is RoleQuit)
			{
				RoleQuit _o_ = (RoleQuit)_o1_;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roleid;
			// The hash is the roleid itself, so roleid 17 hashes to 17.
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(roleid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(RoleQuit _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Ordering follows roleid alone: 2 against 9 gives -7.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new RoleQuit();
			}
		}
	}
	// end of class RoleQuit
}
// end of namespace com.syvanex.gclient
