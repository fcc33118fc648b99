/*
 * Carries an icon id and a name in one network message. marshal writes the id and then the name
 * with the utf-16 encoding argument, unmarshal reads them in the same order, and process is empty.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using System;
	using com.syvanex.io;

	public class CsInitUser : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114115;

		public int iconid;
		public string name;

		/// <summary>
		/// The name starts empty so that Equals, GetHashCode and ToString can dereference it on a
		/// blank instance.
		/// </summary>
		public CsInitUser()
		{
			name = "";
		}

		public CsInitUser(int _iconid_, string _name_)
		{
			iconid = _iconid_;
			name = _name_;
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
			_os_.marshal(iconid);
			_os_.marshal(name, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			iconid = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsInitUser)
			{
				CsInitUser _o_ = (CsInitUser)_o1_;
				if (iconid != _o_.iconid) return false;
				if (!name.Equals(_o_.name)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums the id and the name's hash, so two messages that are equal under Equals hash the
		/// same.
		/// </summary>
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += iconid;
			__h__ += name.GetHashCode();
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(iconid).Append(",");
			// Shows the name only by its length: icon 2 with name "abc" prints (2,T3,).
			__sb__.Append("T").Append(name.Length).Append(",");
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
				return new CsInitUser();
			}
		}
	}
}
