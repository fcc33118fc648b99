/*
 * Carries a single return code for a start request, with named codes 1 to 4. Its process method is
 * empty, so receiving this message runs no handler from this class.
 */
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScStartRet : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245206;

		// 房管服务宕机
		public const int ERR_ROOMMANAGER_DOWN = 1;
		// 战斗服务创建失败
		public const int ERR_ROOMSERVER_FAILED = 2;
		// 游戏已开始
		public const int ERR_STARTED = 3;
		// 4. 游戏未开始，不能匹配
		public const int ERR_NOT_READY = 4;

		/// <summary>
		/// Expected to hold one of the ERR_ constants; a default-constructed message holds 0, which
		/// matches none of them.
		/// </summary>
		public int retcode;

		public ScStartRet()
		{
		}

		public ScStartRet(int _retcode_)
		{
			retcode = _retcode_;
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
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(retcode);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			retcode = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScStartRet)
			{
				ScStartRet _o_ = (ScStartRet)_o1_;
				if (retcode != _o_.retcode) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += retcode;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// For retcode 3 the text is "(3,)", including the trailing comma.
			_sb_.Append(retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScStartRet _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Ordering is by difference: retcode 4 against 1 gives 3, so the larger code sorts
			// later, and equal codes give 0.
			_c_ = retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScStartRet();
			}
		}
	}
}
