/*
 * Carries a roleid with exp and starscore ints and forwards each received message to
 * ClientManager.Response. The wire body is three ints in the order roleid, exp, starscore, shared
 * by marshal and unmarshal. An instance from the Factory starts with all three at zero until
 * unmarshal fills them.
 */
namespace com.syvanex.gclient
{
	using com.syvanex.io;
	
	public class ScBioExp : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441960;
		public int roleid;
		public int exp;
		public int starscore;
	
		//--------------
		public ScBioExp()
		{
		}
		public ScBioExp(int _roleid_, int _exp_, int _starscore_)
		{
			roleid = _roleid_;
			exp = _exp_;
			starscore = _starscore_;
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
			// Always true; exp and starscore are not range-checked here.
			return true;
		}
		//--------------
		public override OctetsStream marshal( OctetsStream _os_ )
		{
			// The order here must match unmarshal exactly. All three are ints, so a swap would not
			// be detected.
			_os_.marshal(roleid);
			_os_.marshal(exp);
			_os_.marshal(starscore);
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			roleid = _os_.unmarshal_int();
			exp = _os_.unmarshal_int();
			starscore = _os_.unmarshal_int();
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScBioExp)
			{
				ScBioExp _o_ = (ScBioExp)_o1_;
				if (roleid != _o_.roleid) return false;
				if (exp != _o_.exp) return false;
				if (starscore != _o_.starscore) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Plain sum: roleid 1, exp 100, starscore 3 hashes to 104.
			_h_ += roleid;
			_h_ += exp;
			_h_ += starscore;
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(roleid).Append(",");
			_s_.Append(exp).Append(",");
			_s_.Append(starscore).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(ScBioExp _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Compares roleid, then exp, then starscore and returns the first nonzero difference;
			// the same roleid with exp 50 against 80 gives -30.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = exp - _o_.exp;
			if (0 != _c_) return _c_;
			_c_ = starscore - _o_.starscore;
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new ScBioExp();
			}
		}
	}
	// end of class ScBioExp
}
// end of namespace com.syvanex.gclient
