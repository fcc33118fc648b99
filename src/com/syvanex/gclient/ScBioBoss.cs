/*
 * Carries one roleid as a protocol message and passes every received instance to
 * ClientManager.Response. Its body is the same single int as PlayerAnnounce's, and getType returns
 * its own PROTOCOL_TYPE.
 */
namespace com.syvanex.gclient
{
	using com.syvanex.io;
	
	public class ScBioBoss : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441957;
		public int roleid;
	
		//--------------
		public ScBioBoss()
		{
		}
		public ScBioBoss(int _roleid_)
		{
			roleid = _roleid_;
		}
		protected override void process()
		{
			ClientManager.Response(this);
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
			// The body is just the roleid; unmarshal must read exactly one int to stay in step
			// with this.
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
			if (_o1_ is ScBioBoss)
			{
				ScBioBoss _o_ = (ScBioBoss)_o1_;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash equals the roleid.
			_h_ += roleid;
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
		public int CompareTo(ScBioBoss _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Negative, zero or positive by roleid difference: 3 against 9 gives -6.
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
				return new ScBioBoss();
			}
		}
	}
	// end of class ScBioBoss
}
// end of namespace com.syvanex.gclient
