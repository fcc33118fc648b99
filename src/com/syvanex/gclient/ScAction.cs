/*
 * Carries a roleid and an integer action code and, on receipt, forwards both to
 * ClientManager.Action. marshal writes roleid then action, and unmarshal reads them back in that
 * order, so the two methods must change together. Equals, GetHashCode and CompareTo each use both
 * fields.
 */
namespace com.syvanex.gclient
{
	using System;
	using com.syvanex.io;
	
	public class ScAction : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441937;
		public int roleid;
		public int action;
	
		//--------------
		public ScAction()
		{
		}
		public ScAction(int _roleid_, int _action_)
		{
			roleid = _roleid_;
			action = _action_;
		}
		protected override void process()
		{
			// Passes the raw values on. This class does no range check on action, since
			// _validator_ always returns true.
			ClientManager.Action(roleid, action);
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
			_os_.marshal(action);
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			roleid = _os_.unmarshal_int();
			action = _os_.unmarshal_int();
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScAction)
			{
				ScAction _o_ = (ScAction)_o1_;
				if (roleid != _o_.roleid) return false;
				if (action != _o_.action) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			// Sum of both fields: roleid 2, action 5 and roleid 5, action 2 both hash to 7, which
			// Equals still separates.
			int _h_ = 0;
			_h_ += roleid;
			_h_ += action;
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(roleid).Append(",");
			_s_.Append(action).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(ScAction _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by roleid first, then by action: (3,1) against (3,4) returns -3.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = action - _o_.action;
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new ScAction();
			}
		}
	}
	// end of class ScAction
}
// end of namespace com.syvanex.gclient
