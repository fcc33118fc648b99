/*
 * Returns a single int result, res, as message type 1245269 and passes the decoded message to
 * FightManager.Response. The class also declares two negative named codes next to res and orders
 * instances by res.
 */
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight
{
	/// <summary>
	/// 返回奖励结果
	/// </summary>
	public class ScPveLotteryReward : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245269;
		/// <summary>
		/// Named negative values that res can hold. The code in this class only declares them and
		/// does not set res from them.
		/// </summary>
		public const int RES_LACK_RANDTIMES = -1;
		public const int RES_LACK_DIOMAND = -2;

		public int res;
		
        public ScPveLotteryReward()
		{
		}
		
        public ScPveLotteryReward(int _res_)
		{
			res = _res_;
		}
		
		override protected void process()
		{
			FightManager.Response(this);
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
			_os_.marshal(res);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			res = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScPveLotteryReward) {
				ScPveLotteryReward _o_ = (ScPveLotteryReward)_o1_;
				if (res != _o_.res) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += res;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(res).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns this res minus the other's res, so 3 against -1 gives 4. The same instance
		/// yields 0 without reading any fields.
		/// </summary>
		public int CompareTo(ScPveLotteryReward _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = res - _o_.res;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScPveLotteryReward();
			}
		}
	}
}
