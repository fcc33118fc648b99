/*
 * Wraps a single DORSALIOInviteRoleInfo and hands it to UserManager.Response when received.
 * Encoding, decoding and validation are all delegated to that record.
 */
using com.syvanex.io;
using System;
using System.Text;

namespace com.syvanex.user
{
	public class ScDORSALIOInviteUpdate : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114151;

		public DORSALIOInviteRoleInfo info;

		public ScDORSALIOInviteUpdate()
		{
			// Created up front because unmarshal fills this object in place rather than making a
			// new one.
			this.info = new DORSALIOInviteRoleInfo();
		}
		public ScDORSALIOInviteUpdate(DORSALIOInviteRoleInfo _info_)
		{
			this.info = _info_;
		}

		protected override void process()
		{
			UserManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// Passes only if the wrapped record's own check passes.
			if (!this.info._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.info);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Requires info to be non-null; an instance built with a null argument throws here
			// instead of decoding.
			this.info.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScDORSALIOInviteUpdate)
			{
				ScDORSALIOInviteUpdate _o_ = (ScDORSALIOInviteUpdate)_o1_;
				// Equality and hash follow the Equals and GetHashCode of DORSALIOInviteRoleInfo.
				if (!this.info.Equals(_o_.info))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.info.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.info).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScDORSALIOInviteUpdate();
			}
		}
	}
}
