/*
 * Carries a single result code, with RES_NOTSTART as its only named value. Received messages go to
 * RankManager.Response rather than FightManager.
 */
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScSuperRankRes : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245267;

		public const int RES_NOTSTART = 1;

		/// <summary>
		/// A default-constructed message holds 0, which is not RES_NOTSTART.
		/// </summary>
		public int result;

		public ScSuperRankRes()
		{
		}

		public ScSuperRankRes(int _result_)
		{
			result = _result_;
		}

		protected override void process()
		{
			RankManager.Response(this);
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
			_os_.marshal(result);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSuperRankRes)
			{
				ScSuperRankRes _o_ = (ScSuperRankRes)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// For RES_NOTSTART the text is "(1,)".
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSuperRankRes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Ordering is by difference: result 1 against 0 gives 1.
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSuperRankRes();
			}
		}
	}
}
