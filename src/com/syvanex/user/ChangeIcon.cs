/*
 * Holds one icon id for a network message. marshal writes iconid, unmarshal reads it back, and
 * process calls UserManager.SwitchIcon with the received id.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using com.syvanex.io;

	public class ChangeIcon : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114128;

		public int iconid;

		public ChangeIcon()
		{
		}

		public ChangeIcon(int _iconid_)
		{
			iconid = _iconid_;
		}

		protected override void process()
		{
			UserManager.SwitchIcon(iconid);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Always returns true; iconid is not checked against any range or known set.
		/// </summary>
		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(iconid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			iconid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ChangeIcon)
			{
				ChangeIcon _o_ = (ChangeIcon)_o1_;
				if (iconid != _o_.iconid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash is the id itself, which keeps it consistent with Equals, since equal ids give
		/// equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += iconid;
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(iconid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Orders by id difference, so ids 12 and 9 compare as 3; only the sign and zero matter for
		/// sorting.
		/// </summary>
		public int CompareTo(ChangeIcon _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = iconid - _o_.iconid;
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
				return new ChangeIcon();
			}
		}
	}
}
