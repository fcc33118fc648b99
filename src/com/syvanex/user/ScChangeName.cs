/*
 * Reports a rename outcome as a result code from the ERR_ constants plus the role name, and hands
 * the message to UserManager.Response on receipt. The int goes first, then the name encoded as
 * UTF-16, and unmarshal reads them back in that order.
 */
using com.syvanex.io;
using System;
using System.Text;

namespace com.syvanex.user
{
	public class ScChangeName : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114146;
		public const int ERR_SUCCESS = 0;
		public const int ERR_DUPLICATENAME = 1;
		public const int ERR_WRONGNAME = 2;
		public const int ERR_NOMONEY = 3;

		public int result;
		public string rolename;

		public ScChangeName()
		{
			// Set to empty rather than null so Equals, GetHashCode and ToString can call members
			// on rolename.
			this.rolename = string.Empty;
		}
		public ScChangeName(int _result_, string _rolename_)
		{
			this.result = _result_;
			this.rolename = _rolename_;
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
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			// The encoding name must match the one given to unmarshal_String, or the name decodes
			// differently.
			_os_.marshal(this.rolename, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			this.rolename = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScChangeName)
			{
				ScChangeName _o_ = (ScChangeName)_o1_;
				if (this.result != _o_.result)
				{
					return false;
				}
				if (!this.rolename.Equals(_o_.rolename))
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
			_h_ += this.result;
			_h_ += this.rolename.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.result).Append(",");
			// Prints only the name's length after a T; result 1 with a five-character name gives
			// "(1,T5,)".
			_s_.Append("T").Append(this.rolename.Length).Append(",");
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
				return new ScChangeName();
			}
		}
	}
}
