/*
 * Sends one result code as a network message. RES_SKIP, RES_START and RES_FINISH name the result
 * values 0, 1 and 2. Only the int is written and read, and process is empty.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using com.syvanex.io;

	public class CsFreshmanResult : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114161;

		public const int RES_SKIP = 0;
		public const int RES_START = 1;
		public const int RES_FINISH = 2;

		/// <summary>
		/// A new instance holds 0, which equals RES_SKIP.
		/// </summary>
		public int result;

		public CsFreshmanResult()
		{
		}

		public CsFreshmanResult(int _result_)
		{
			result = _result_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Returns true for any result, including values outside RES_SKIP to RES_FINISH.
		/// </summary>
		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		/// <summary>
		/// The result is sent as a plain int, so any value crosses the wire, not just the three
		/// constants.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(result);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsFreshmanResult)
			{
				CsFreshmanResult _o_ = (CsFreshmanResult)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += result;
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(result).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Orders by result difference: RES_FINISH against RES_SKIP gives 2.
		/// </summary>
		public int CompareTo(CsFreshmanResult _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = result - _o_.result;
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
				return new CsFreshmanResult();
			}
		}
	}
}
