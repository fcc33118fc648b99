/*
 * Pairs a role name with a present id in one network message. marshal writes the name with the
 * utf-16 encoding argument and then the id, and unmarshal reads them in that same order, so
 * reordering either side breaks the other. process is empty.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using System;
	using com.syvanex.io;

	public class CsChangeNameByPresent : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114164;

		public string rolename;
		public int presentid;

		/// <summary>
		/// presentid stays 0 and rolename starts empty, so the string members never see null.
		/// </summary>
		public CsChangeNameByPresent()
		{
			rolename = "";
		}

		public CsChangeNameByPresent(string _rolename_, int _presentid_)
		{
			rolename = _rolename_;
			presentid = _presentid_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(rolename, "utf-16");
			_os_.marshal(presentid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			rolename = _os_.unmarshal_String("utf-16");
			presentid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsChangeNameByPresent)
			{
				CsChangeNameByPresent _o_ = (CsChangeNameByPresent)_o1_;
				if (!rolename.Equals(_o_.rolename)) return false;
				if (presentid != _o_.presentid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the name's hash to the id, so the result matches Equals, which compares both
		/// fields.
		/// </summary>
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += rolename.GetHashCode();
			__h__ += presentid;
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			// Logs the name's length instead of its text: name "abc" with present 7 prints
			// (T3,7,).
			__sb__.Append("T").Append(rolename.Length).Append(",");
			__sb__.Append(presentid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new CsChangeNameByPresent();
			}
		}
	}
}
