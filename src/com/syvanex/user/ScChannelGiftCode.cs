/*
 * Returns the outcome of a gift code as a result code and a card id, and passes it to
 * UserManager.Response on receipt. ERR_SUCCESS is 0, and the other ERR_ constants, 1 to 4, name
 * failure cases. The validator does not check that result lies in that range.
 */
using com.syvanex.io;
using System.Text;

namespace com.syvanex.user
{
	public class ScChannelGiftCode : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114149;
		public const int ERR_SUCCESS = 0;
		public const int ERR_SAMETYPE = 1;
		public const int ERR_NOTEXIST = 2;
		public const int ERR_USED = 3;
		public const int ERR_INVALID = 4;

		public int result;
		public int cardid;

		public ScChannelGiftCode()
		{
		}
		public ScChannelGiftCode(int _result_, int _cardid_)
		{
			this.result = _result_;
			this.cardid = _cardid_;
		}

		/// <summary>
		/// Delegates all handling to UserManager.Response.
		/// </summary>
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

		/// <summary>
		/// result is written before cardid, and unmarshal must read them in the same order.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.cardid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			this.cardid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScChannelGiftCode)
			{
				ScChannelGiftCode _o_ = (ScChannelGiftCode)_o1_;
				if (this.result != _o_.result)
				{
					return false;
				}
				if (this.cardid != _o_.cardid)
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
			// The hash is result plus cardid, so (0,5) and (5,0) hash alike.
			_h_ += this.result;
			_h_ += this.cardid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.result).Append(",");
			_s_.Append(this.cardid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/// <summary>
		/// Compares result first and looks at cardid only when the results match; (0,9) against
		/// (0,4) yields 5.
		/// </summary>
		public int CompareTo(ScChannelGiftCode _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.result - _o_.result;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.cardid - _o_.cardid;
			if (0 != _c_)
			{
				return _c_;
			}
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScChannelGiftCode();
			}
		}
	}
}
