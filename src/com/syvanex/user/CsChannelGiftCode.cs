/*
 * Carries one code string in a network message, written and read with the utf-16 encoding
 * argument. process is empty, so nothing happens when this message is handled.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using System;
	using com.syvanex.io;

	public class CsChannelGiftCode : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114148;

		public string code;

		/// <summary>
		/// An empty code, not null, keeps Equals, GetHashCode and ToString from dereferencing null
		/// on a blank instance.
		/// </summary>
		public CsChannelGiftCode()
		{
			code = "";
		}

		public CsChannelGiftCode(string _code_)
		{
			code = _code_;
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
			_os_.marshal(code, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			code = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsChannelGiftCode)
			{
				CsChannelGiftCode _o_ = (CsChannelGiftCode)_o1_;
				if (!code.Equals(_o_.code)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += code.GetHashCode();
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			// Only the code's length is printed after T, so the code text itself never appears
			// here; a ten-character code shows as (T10,).
			__sb__.Append("T").Append(code.Length).Append(",");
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
				return new CsChannelGiftCode();
			}
		}
	}
}
