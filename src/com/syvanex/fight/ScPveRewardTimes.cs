/*
 * Sends two ints, num then canrefreshtimes, as message type 1245280 and passes the decoded message
 * to FightManager.Response. Equality, hashing and ordering all use the same two fields.
 */
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight
{
	/// <summary>
	/// 返回pve奖励信息
	/// </summary>
	public class ScPveRewardTimes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245280;

		public int num;
		
		public int canrefreshtimes;
		
        public ScPveRewardTimes()
		{
		}
		
        public ScPveRewardTimes(int _num_, int _canrefreshtimes_)
		{
			num = _num_;
			canrefreshtimes = _canrefreshtimes_;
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
			// The wire order is num, then canrefreshtimes. unmarshal must read them in the same
			// order, or the two values swap.
			_os_.marshal(num);
			_os_.marshal(canrefreshtimes);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			num = _os_.unmarshal_int();
			canrefreshtimes = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScPveRewardTimes) {
				ScPveRewardTimes _o_ = (ScPveRewardTimes)_o1_;
				if (num != _o_.num) return false;
				if (canrefreshtimes != _o_.canrefreshtimes) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Because the hash is a sum, num 1 with canrefreshtimes 4 and num 4 with
			// canrefreshtimes 1 hash alike, while Equals still tells them apart.
			int _h_ = 0;
			_h_ += num;
			_h_ += canrefreshtimes;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(num).Append(",");
			_sb_.Append(canrefreshtimes).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares num first and canrefreshtimes only when the nums match. Num 2 against 2 with
		/// canrefreshtimes 1 against 3 gives -2.
		/// </summary>
		public int CompareTo(ScPveRewardTimes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = num - _o_.num;
			if (0 != _c_) return _c_;
			_c_ = canrefreshtimes - _o_.canrefreshtimes;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScPveRewardTimes();
			}
		}
	}
}
