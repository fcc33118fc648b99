/*
 * Reports the outcome of a purchase as a single int, res. Factory makes the instance, unmarshal
 * fills it, and process forwards it to FightManager.Response.
 */
using com.syvanex.io;
namespace com.syvanex.fight
{
	//服务器发送，购买场次结果
    public class ScBuyPveRewardTimes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245271;
		/// <summary>
		/// res is compared against these constants. Zero is success and each listed failure is
		/// negative, so res &lt; 0 covers all three failures.
		/// </summary>
		public const int RES_SUCCESS = 0;
		public const int RES_HAVE_RANDTIMES = -1;
		public const int RES_LACK_DIOMAND = -2;
		public const int RES_MAX_BUYTIMES = -3;
		public int res;

		public ScBuyPveRewardTimes()
		{
		}

		public ScBuyPveRewardTimes(int _res_)
		{
			this.res = _res_;
		}

		protected override void process()
		{
            FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245271;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.res);
			return _os_;
		}

		/// <summary>
		/// Takes whatever int arrives, and _validator_ makes no check, so a value outside the four
		/// constants is kept as it is.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.res = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScBuyPveRewardTimes)
			{
				ScBuyPveRewardTimes _o_ = (ScBuyPveRewardTimes)_o1_;
				return this.res == _o_.res;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.res.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.res).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by res alone; for example, RES_LACK_DIOMAND (-2) against RES_SUCCESS (0) gives
		/// -2, which places failures before success.
		/// </summary>
		public int CompareTo(ScBuyPveRewardTimes _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.res - _o_.res;
			if (0 != _c_)
			{
				return _c_;
			}
			return _c_;
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new ScBuyPveRewardTimes();
			}
		}
	}
}
