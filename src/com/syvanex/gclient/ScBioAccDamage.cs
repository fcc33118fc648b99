/*
 * Carries one roleid and hands each received message as a whole, not just the roleid, to
 * ClientManager.Response. marshal writes the single int, and unmarshal reads it back into an empty
 * instance made by the Factory.
 */
namespace com.syvanex.gclient
{
	using com.syvanex.io;
	
	public class ScBioAccDamage : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441967;
		public int roleid;
	
		//--------------
		public ScBioAccDamage()
		{
		}
		public ScBioAccDamage(int _roleid_)
		{
			roleid = _roleid_;
		}
		protected override void process()
		{
			// No level check is made here, so the message is forwarded whatever the level state.
			ClientManager.Response(this);
		}
		//--------------
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			// Always true, because roleid has no constraint.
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
			if (_o1_ is ScBioAccDamage)
			{
				ScBioAccDamage _o_ = (ScBioAccDamage)_o1_;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is just the roleid.
			_h_ += roleid;
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// Gives the roleid with a trailing comma in parentheses, e.g. "(8,)".
			_s_.Append(roleid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(ScBioAccDamage _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by roleid difference: 5 against 5 gives 0, which is then returned.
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
				return new ScBioAccDamage();
			}
		}
	}
	// end of class ScBioAccDamage
}
// end of namespace com.syvanex.gclient
