/*
 * Carries a roleid and a remaintime value and, on receipt, calls ClientManager.AvoidDamage with
 * them and a true flag. It does so only while a Level instance exists and has not been disposed.
 * The two ints go on the wire roleid first, then remaintime, and unmarshal reads them in that
 * order into an instance from the Factory.
 */
namespace com.syvanex.gclient
{
	using com.syvanex.io;
	
	public class ScAvoidDamage : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441924;
		public int roleid;
		public int remaintime;
	
		//--------------
		public ScAvoidDamage()
		{
		}
		public ScAvoidDamage(int _roleid_, int _remaintime_)
		{
			roleid = _roleid_;
			remaintime = _remaintime_;
		}
		protected override void process()
		{
			// Messages that arrive while no level is loaded, or after it is disposed, are dropped
			// rather than applied.
			if (Level.Instance != null && !Level.Instance.disposed)
			{
				ClientManager.AvoidDamage(roleid, remaintime, true);
			}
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
			_os_.marshal(remaintime);
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			roleid = _os_.unmarshal_int();
			// Read second, matching marshal; reading the two ints the other way round would assign
			// roleid to remaintime.
			remaintime = _os_.unmarshal_int();
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScAvoidDamage)
			{
				ScAvoidDamage _o_ = (ScAvoidDamage)_o1_;
				if (roleid != _o_.roleid) return false;
				if (remaintime != _o_.remaintime) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Sum of both ints, so roleid 4 with remaintime 10 hashes to 14.
			_h_ += roleid;
			_h_ += remaintime;
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(roleid).Append(",");
			_s_.Append(remaintime).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(ScAvoidDamage _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by roleid and breaks ties on remaintime: (4,10) against (4,7) returns 3.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = remaintime - _o_.remaintime;
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new ScAvoidDamage();
			}
		}
	}
	// end of class ScAvoidDamage
}
// end of namespace com.syvanex.gclient
