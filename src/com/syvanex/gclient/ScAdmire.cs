/*
 * Carries three ints (admireroleid, beadmireroleid and beadmirenum) and passes each received
 * message whole to ClientManager.Response. marshal and unmarshal share that field order. All three
 * are plain ints, so a mismatch in order would silently swap values rather than fail. The Factory
 * creates the empty instance that unmarshal fills.
 */
namespace com.syvanex.gclient
{
	using com.syvanex.io;
	
	public class ScAdmire : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1442019;
		public int admireroleid;
		public int beadmireroleid;
		public int beadmirenum;
	
		//--------------
		public ScAdmire()
		{
		}
		public ScAdmire(int _admireroleid_, int _beadmireroleid_, int _beadmirenum_)
		{
			admireroleid = _admireroleid_;
			beadmireroleid = _beadmireroleid_;
			beadmirenum = _beadmirenum_;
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
			// Any combination of ints passes.
			return true;
		}
		//--------------
		public override OctetsStream marshal( OctetsStream _os_ )
		{
			// The wire layout is three consecutive ints in this order.
			_os_.marshal(admireroleid);
			_os_.marshal(beadmireroleid);
			_os_.marshal(beadmirenum);
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			admireroleid = _os_.unmarshal_int();
			beadmireroleid = _os_.unmarshal_int();
			beadmirenum = _os_.unmarshal_int();
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScAdmire)
			{
				ScAdmire _o_ = (ScAdmire)_o1_;
				if (admireroleid != _o_.admireroleid) return false;
				if (beadmireroleid != _o_.beadmireroleid) return false;
				if (beadmirenum != _o_.beadmirenum) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			// Sum of the three fields: 1, 2, 3 gives 6, and so does 3, 2, 1. Equals still
			// separates such messages.
			int _h_ = 0;
			_h_ += admireroleid;
			_h_ += beadmireroleid;
			_h_ += beadmirenum;
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(admireroleid).Append(",");
			_s_.Append(beadmireroleid).Append(",");
			_s_.Append(beadmirenum).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(ScAdmire _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Compares admireroleid, then beadmireroleid, then beadmirenum; (1,2,3) against
			// (1,2,5) returns -2 from the last field.
			_c_ = admireroleid - _o_.admireroleid;
			if (0 != _c_) return _c_;
			_c_ = beadmireroleid - _o_.beadmireroleid;
			if (0 != _c_) return _c_;
			_c_ = beadmirenum - _o_.beadmirenum;
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new ScAdmire();
			}
		}
	}
	// end of class ScAdmire
}
// end of namespace com.syvanex.gclient
