/*
 * Carries a single int, roomid, written and read as one field. process passes the message to
 * FightManager.Response.
 */
using System;

namespace com.syvanex.fight {
	public class ScCreateRoomRes : xio.Protocol {
		public const int PROTOCOL_TYPE = 1245186;

		/// <summary>
		/// Seven named negative codes from -1 to -7 are declared here. This class only carries the
		/// int and does not interpret it.
		/// </summary>
		public const int ErrFull = -1;
		public const int ErrNoSociety = -2;
		public const int ErrDuplicateJoin = -3;
		public const int ErrTime = -4;
		public const int ErrNoLeague = -5;
		public const int ErrLeagueWrongTime = -6;
		public const int ErrNoLeagueMatch = -7;

		public int roomid;

		public ScCreateRoomRes() {
		}

		public ScCreateRoomRes(int _roomid_) {
			roomid = _roomid_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			// roomid is the whole payload, so marshal and unmarshal each touch exactly one int.
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScCreateRoomRes) {
				ScCreateRoomRes _o_ = (ScCreateRoomRes)_o1_;
				if (roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash equals roomid itself; for example, roomid 42 hashes to 42.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roomid;
			return _h_;
		}

		public override System.String ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the difference of roomid. For example, 10 against 25 returns -15, and equal
		/// ids return 0.
		/// </summary>
		public int CompareTo(ScCreateRoomRes _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory {
			public Factory() {}
			/// <summary>
			/// Gives unmarshal a zeroed instance to fill.
			/// </summary>
			public xio.Protocol Create() { return new ScCreateRoomRes(); }
		}
	}
}
