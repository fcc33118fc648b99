/*
 * Sends one role id in a network message. marshal and unmarshal write and read that int, and
 * process is empty.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using com.syvanex.io;

	public class CsGetRoleInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114158;

		public int roleid;

		/// <summary>
		/// roleid is 0 on a blank instance until unmarshal sets it.
		/// </summary>
		public CsGetRoleInfo()
		{
		}

		public CsGetRoleInfo(int _roleid_)
		{
			roleid = _roleid_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Always returns true; any role id is accepted.
		/// </summary>
		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(roleid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsGetRoleInfo)
			{
				CsGetRoleInfo _o_ = (CsGetRoleInfo)_o1_;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Uses the id as its own hash, consistent with Equals comparing only roleid.
		/// </summary>
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += roleid;
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(roleid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Returns this id minus the other: ids 100 and 40 give 60, so the larger id sorts later.
		/// </summary>
		public int CompareTo(CsGetRoleInfo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new CsGetRoleInfo();
			}
		}
	}
}
