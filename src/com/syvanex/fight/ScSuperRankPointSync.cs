/*
 * Carries four ints (weekpoint, daypoint, remaintimes and win) and passes them to
 * FightManager.Response when processed. Marshal and unmarshal handle them as plain ints in that
 * fixed order. There are no collections, and validation accepts every instance.
 */
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScSuperRankPointSync : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245265;

		public int weekpoint;
		public int daypoint;
		public int remaintimes;
		public int win;

		public ScSuperRankPointSync()
		{
		}

		public ScSuperRankPointSync(int _weekpoint_, int _daypoint_, int _remaintimes_, int _win_)
		{
			weekpoint = _weekpoint_;
			daypoint = _daypoint_;
			remaintimes = _remaintimes_;
			win = _win_;
		}

		protected override void process()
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

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// This order must match unmarshal, which assigns the values by position alone.
			_os_.marshal(weekpoint);
			_os_.marshal(daypoint);
			_os_.marshal(remaintimes);
			_os_.marshal(win);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			weekpoint = _os_.unmarshal_int();
			daypoint = _os_.unmarshal_int();
			remaintimes = _os_.unmarshal_int();
			win = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSuperRankPointSync)
			{
				ScSuperRankPointSync _o_ = (ScSuperRankPointSync)_o1_;
				if (weekpoint != _o_.weekpoint) return false;
				if (daypoint != _o_.daypoint) return false;
				if (remaintimes != _o_.remaintimes) return false;
				if (win != _o_.win) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the sum of the four fields; 100, 20, 3 and 1 give 124.
			_h_ += weekpoint;
			_h_ += daypoint;
			_h_ += remaintimes;
			_h_ += win;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(weekpoint).Append(",");
			_sb_.Append(daypoint).Append(",");
			_sb_.Append(remaintimes).Append(",");
			_sb_.Append(win).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSuperRankPointSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Ordering checks weekpoint first, then daypoint, remaintimes and win, each by
			// difference; weekpoint 5 against 5 and daypoint 7 against 2 returns 5, so the first
			// sorts later.
			_c_ = weekpoint - _o_.weekpoint;
			if (0 != _c_) return _c_;
			_c_ = daypoint - _o_.daypoint;
			if (0 != _c_) return _c_;
			_c_ = remaintimes - _o_.remaintimes;
			if (0 != _c_) return _c_;
			_c_ = win - _o_.win;
			if (0 != _c_) return _c_;
			// It is reached only when all four fields are equal, so it returns 0.
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSuperRankPointSync();
			}
		}
	}
}
