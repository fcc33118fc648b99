/*
 * Carries three ints (flags, side and roleid) and passes them to FightManager.Response when
 * processed. Marshal, unmarshal, Equals and CompareTo all take them in that same order.
 */
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScSyncPlayerFlag : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245193;

		/// <summary>
		/// It is handled here only as a whole int, both in the stream and in comparisons; no bits
		/// are tested in this class.
		/// </summary>
		public int flags;
		public int side;
		public int roleid;

		public ScSyncPlayerFlag()
		{
		}

		public ScSyncPlayerFlag(int _flags_, int _side_, int _roleid_)
		{
			flags = _flags_;
			side = _side_;
			roleid = _roleid_;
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
			// The write order must match unmarshal, which assigns the values by position.
			_os_.marshal(flags);
			_os_.marshal(side);
			_os_.marshal(roleid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			flags = _os_.unmarshal_int();
			side = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSyncPlayerFlag)
			{
				ScSyncPlayerFlag _o_ = (ScSyncPlayerFlag)_o1_;
				if (flags != _o_.flags) return false;
				if (side != _o_.side) return false;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the sum of the fields, so flags 1, side 2 and roleid 100 give 103, as do
			// flags 2, side 1 and roleid 100.
			_h_ += flags;
			_h_ += side;
			_h_ += roleid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(flags).Append(",");
			_sb_.Append(side).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSyncPlayerFlag _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Ordering is by flags, then side, then roleid, each by difference, and returns at the
			// first nonzero result.
			_c_ = flags - _o_.flags;
			if (0 != _c_) return _c_;
			_c_ = side - _o_.side;
			if (0 != _c_) return _c_;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSyncPlayerFlag();
			}
		}
	}
}
