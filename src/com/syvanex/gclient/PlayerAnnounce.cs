/*
 * Wraps a single roleid as a network protocol message that can be built, marshalled and
 * unmarshalled. When it is received, its process does nothing. The Factory supplies the empty
 * instance that unmarshal then fills.
 */
namespace com.syvanex.gclient
{
	using com.syvanex.io;
	
	public class PlayerAnnounce : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441955;
		public int roleid;
	
		//--------------
		public PlayerAnnounce()
		{
		}
		public PlayerAnnounce(int _roleid_)
		{
			roleid = _roleid_;
		}
		/// <summary>
		/// Receiving this message runs no client code; any handling would have to be added here.
		/// </summary>
		protected override void process()
		{
		}
		//--------------
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			// No field can be invalid, so this always returns true.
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
			if (_o1_ is PlayerAnnounce)
			{
				PlayerAnnounce _o_ = (PlayerAnnounce)_o1_;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roleid;
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			// Output is the roleid followed by a trailing comma; roleid 42 gives "(42,)".
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(roleid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(PlayerAnnounce _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The sign of this roleid minus the other's orders them, e.g. 10 against 4 gives 6.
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
				return new PlayerAnnounce();
			}
		}
	}
	// end of class PlayerAnnounce
}
// end of namespace com.syvanex.gclient
