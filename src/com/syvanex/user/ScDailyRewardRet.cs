/*
 * Carries the result of a daily reward claim as four ints: accday, rewardbloodgem, rewarditem and
 * successed. On receipt it goes to UserManager.triggerDailyrewardGet rather than to the
 * UserManager.Response handler used by several other messages here. The other methods use the
 * fields in declaration order.
 */
using com.syvanex.io;
using System.Text;

namespace com.syvanex.user
{
	public class ScDailyRewardRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114132;

		public int accday;
		public int rewardbloodgem;
		public int rewarditem;
		public int successed;

		public ScDailyRewardRet()
		{
		}
		public ScDailyRewardRet(int _accday_, int _rewardbloodgem_, int _rewarditem_, int _successed_)
		{
			this.accday = _accday_;
			this.rewardbloodgem = _rewardbloodgem_;
			this.rewarditem = _rewarditem_;
			this.successed = _successed_;
		}

		protected override void process()
		{
			UserManager.triggerDailyrewardGet(this);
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
		/// Writes the four ints in declaration order. unmarshal must read them in the same order,
		/// so a new field has to be added to both at the same position.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.accday);
			_os_.marshal(this.rewardbloodgem);
			_os_.marshal(this.rewarditem);
			_os_.marshal(this.successed);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.accday = _os_.unmarshal_int();
			this.rewardbloodgem = _os_.unmarshal_int();
			this.rewarditem = _os_.unmarshal_int();
			this.successed = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScDailyRewardRet)
			{
				ScDailyRewardRet _o_ = (ScDailyRewardRet)_o1_;
				if (this.accday != _o_.accday)
				{
					return false;
				}
				if (this.rewardbloodgem != _o_.rewardbloodgem)
				{
					return false;
				}
				if (this.rewarditem != _o_.rewarditem)
				{
					return false;
				}
				if (this.successed != _o_.successed)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash is the sum of the four fields; (2,50,0,1) hashes to 53.
			int _h_ = 0;
			_h_ += this.accday;
			_h_ += this.rewardbloodgem;
			_h_ += this.rewarditem;
			_h_ += this.successed;
			return _h_;
		}

		/// <summary>
		/// Renders, for example, "(2,50,0,1,)" with a trailing comma.
		/// </summary>
		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.accday).Append(",");
			_s_.Append(this.rewardbloodgem).Append(",");
			_s_.Append(this.rewarditem).Append(",");
			_s_.Append(this.successed).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/// <summary>
		/// Compares accday, then rewardbloodgem, then rewarditem, then successed, and returns the
		/// first non-zero difference; (2,50,0,1) against (2,30,0,1) gives 20.
		/// </summary>
		public int CompareTo(ScDailyRewardRet _o_)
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
			_c_ = this.rewardbloodgem - _o_.rewardbloodgem;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.rewarditem - _o_.rewarditem;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.successed - _o_.successed;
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

			/// <summary>
			/// Returns a zeroed instance for unmarshal to fill.
			/// </summary>
			public xio.Protocol Create()
			{
				return new ScDailyRewardRet();
			}
		}
	}
}
