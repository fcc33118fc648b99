/*
 * Carries a timeout, a prop id and a role id as three ints and, when processed, passes them to
 * ItemModeLogic.ProcessPropEffect. The wire order is timeout, propid, roleid, but the call takes
 * them in the reverse order. The Factory returns a zeroed instance for unmarshal to fill.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScPlayerBufSync : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441983;

		public int timeout;
		public int propid;
		public int roleid;

		public ScPlayerBufSync()
		{
		}

		public ScPlayerBufSync(int _timeout_, int _propid_, int _roleid_)
		{
			timeout = _timeout_;
			propid = _propid_;
			roleid = _roleid_;
		}

		protected override void process()
		{
			// The arguments run roleid, propid, timeout, the reverse of the field order, so keep
			// this order matched to the callee's signature rather than to the field layout.
			ItemModeLogic.ProcessPropEffect(roleid, propid, timeout);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The wire layout is timeout, propid, roleid, and unmarshal reads the same three ints
			// in the same sequence.
			_os_.marshal(timeout);
			_os_.marshal(propid);
			_os_.marshal(roleid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			timeout = _os_.unmarshal_int();
			propid = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScPlayerBufSync)
			{
				ScPlayerBufSync _o_ = (ScPlayerBufSync)_o1_;
				if (timeout != _o_.timeout) return false;
				if (propid != _o_.propid) return false;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash sums all three fields, so timeout 30, prop 2, role 7 hashes to 39.
			_h_ += timeout;
			_h_ += propid;
			_h_ += roleid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(timeout).Append(",");
			_sb_.Append(propid).Append(",");
			// Each value is followed by a comma, so 30, 2, 7 prints as (30,2,7,).
			_sb_.Append(roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScPlayerBufSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// timeout is compared first; for example, equal timeouts with prop 2 against 6 return
			// -4 before roleid is checked.
			_c_ = timeout - _o_.timeout;
			if (0 != _c_) return _c_;
			_c_ = propid - _o_.propid;
			if (0 != _c_) return _c_;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScPlayerBufSync();
			}
		}
	}
}
