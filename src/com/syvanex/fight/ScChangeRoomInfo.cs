/*
 * Wraps one nested RoomInfo. marshal and unmarshal delegate to that object, and process passes the
 * message to FightManager.Response.
 */
using System;

namespace com.syvanex.fight {
	public class ScChangeRoomInfo : xio.Protocol {
		public const int PROTOCOL_TYPE = 1245212;


		public com.syvanex.room.RoomInfo roominfo;

		/// <summary>
		/// The RoomInfo is created up front because unmarshal fills the existing object instead of
		/// assigning a new one.
		/// </summary>
		public ScChangeRoomInfo() {
			roominfo = new com.syvanex.room.RoomInfo();
		}

		/// <summary>
		/// Keeps the caller's RoomInfo reference itself, so later changes to it show up in this
		/// message.
		/// </summary>
		public ScChangeRoomInfo(com.syvanex.room.RoomInfo _roominfo_) {
			roominfo = _roominfo_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Validity is whatever the nested RoomInfo reports.
		/// </summary>
		public bool _validator_() {
			if (!roominfo._validator_())
				return false;
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(roominfo);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			// Reads into the current roominfo, so a null roominfo, as the second constructor
			// allows, cannot be unmarshalled into.
			roominfo.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScChangeRoomInfo) {
				ScChangeRoomInfo _o_ = (ScChangeRoomInfo)_o1_;
				if (!roominfo.Equals(_o_.roominfo)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roominfo.GetHashCode();
			return _h_;
		}

		public override System.String ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roominfo).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory {
			public Factory() {}
			/// <summary>
			/// Supplies an instance whose RoomInfo already exists, ready for unmarshal.
			/// </summary>
			public xio.Protocol Create() { return new ScChangeRoomInfo(); }
		}
	}
}
