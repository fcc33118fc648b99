/*
 * Reports daily reward state as two ints, accday and rewarded, and passes the message to
 * UserManager.Response on receipt. Both travel as plain ints with accday first, and the equality,
 * hash, text and ordering methods all use them in that same order.
 */
using com.syvanex.io;
using System.Text;

namespace com.syvanex.user
{
	public class ScDailyRewardInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114133;

		public int accday;
		public int rewarded;

		public ScDailyRewardInfo()
		{
		}
		public ScDailyRewardInfo(int _accday_, int _rewarded_)
		{
			this.accday = _accday_;
			this.rewarded = _rewarded_;
		}

		/// <summary>
		/// Handling is left to UserManager.Response.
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
		/// The field order here defines the wire layout, and unmarshal mirrors it.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.accday);
			_os_.marshal(this.rewarded);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.accday = _os_.unmarshal_int();
			this.rewarded = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScDailyRewardInfo)
			{
				ScDailyRewardInfo _o_ = (ScDailyRewardInfo)_o1_;
				if (this.accday != _o_.accday)
				{
					return false;
				}
				if (this.rewarded != _o_.rewarded)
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
			// The hash is the sum of both fields; accday 3 and rewarded 1 hash to 4.
			_h_ += this.accday;
			_h_ += this.rewarded;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.accday).Append(",");
			_s_.Append(this.rewarded).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/// <summary>
		/// accday decides first and rewarded only breaks ties; (3,1) against (3,0) gives 1.
		/// </summary>
		public int CompareTo(ScDailyRewardInfo _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.accday - _o_.accday;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.rewarded - _o_.rewarded;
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
				return new ScDailyRewardInfo();
			}
		}
	}
}
