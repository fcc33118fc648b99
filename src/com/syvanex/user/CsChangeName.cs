/*
 * Sends one role name as a network message. The name is written and read as a string with the
 * utf-16 encoding argument, and process does nothing on receipt.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using System;
	using com.syvanex.io;

	public class CsChangeName : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114145;

		public string rolename;

		/// <summary>
		/// Starts with an empty name rather than null, because Equals, GetHashCode and ToString all
		/// dereference rolename.
		/// </summary>
		public CsChangeName()
		{
			rolename = "";
		}

		/// <summary>
		/// Stores the given name as is; passing null makes Equals, GetHashCode and ToString throw.
		/// </summary>
		public CsChangeName(string _rolename_)
		{
			rolename = _rolename_;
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
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			rolename = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsChangeName)
			{
				CsChangeName _o_ = (CsChangeName)_o1_;
				if (!rolename.Equals(_o_.rolename)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += rolename.GetHashCode();
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			// Shows only the name's length after a T, so a name of five characters prints as
			// (T5,).
			__sb__.Append("T").Append(rolename.Length).Append(",");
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
				return new CsChangeName();
			}
		}
	}
}
