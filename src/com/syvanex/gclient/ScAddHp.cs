/*
 * Carries a roleid and a float addhp amount and, on receipt, calls ClientManager.AddHP with them
 * and a true flag. The int is marshalled before the float, and unmarshal reads them in the same
 * order. Unlike most messages here, it has no CompareTo.
 */
namespace com.syvanex.gclient
{
	using com.syvanex.io;
	
	public class ScAddHp : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441952;
		public int roleid;
		public float addhp;
	
		//--------------
		public ScAddHp()
		{
		}
		public ScAddHp(int _roleid_, float _addhp_)
		{
			roleid = _roleid_;
			addhp = _addhp_;
		}
		protected override void process()
		{
			ClientManager.AddHP(roleid, addhp, true);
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
			_os_.marshal(addhp);
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			roleid = _os_.unmarshal_int();
			// Must stay a float read in this second position to match marshal writing addhp after
			// roleid.
			addhp = _os_.unmarshal_float();
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScAddHp)
			{
				ScAddHp _o_ = (ScAddHp)_o1_;
				if (roleid != _o_.roleid) return false;
				// Exact float equality, so 1.5 and 1.5000001 count as different amounts.
				if (addhp != _o_.addhp) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roleid;
			// The cast truncates toward zero, so addhp 12.9 and 12.1 both add 12; equal amounts
			// still hash equal.
			_h_ += (int)addhp;
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(roleid).Append(",");
			_s_.Append(addhp).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new ScAddHp();
			}
		}
	}
	// end of class ScAddHp
}
// end of namespace com.syvanex.gclient
