/*
 * Bundles a nested RoomInfo object with a room number in a protocol message. marshal hands
 * roominfo to the stream and then writes roomid. unmarshal has roominfo read itself from the
 * stream in place before reading roomid, so the instance must already hold a RoomInfo. Validation,
 * equality, hashing and the text form each defer to RoomInfo for that part.
 */
namespace com.syvanex.fight
{
    public class CsChangeRoomInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245211;

        public com.syvanex.room.RoomInfo roominfo;
        public int roomid;
		
		public CsChangeRoomInfo()
		{
			// The parameterless constructor, which the Factory uses, allocates roominfo so that
			// unmarshal can fill it in place.
			this.roominfo = new global::com.syvanex.room.RoomInfo();
		}
		public CsChangeRoomInfo(global::com.syvanex.room.RoomInfo _roominfo_, int _roomid_)
		{
			this.roominfo = _roominfo_;
			this.roomid = _roomid_;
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
            // Validity depends only on the nested RoomInfo's own check.
            if (!this.roominfo._validator_()) return false;
            return true;
        }

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roominfo);
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			// roominfo must be read before roomid because marshal wrote it first.
			this.roominfo.unmarshal(_os_);
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsChangeRoomInfo)
			{
				global::com.syvanex.fight.CsChangeRoomInfo _o_ = (global::com.syvanex.fight.CsChangeRoomInfo)_o1_;
				if (!this.roominfo.Equals(_o_.roominfo))
				{
					return false;
				}
				if (this.roomid != _o_.roomid)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Adds roomid to the RoomInfo hash, so a RoomInfo hash of 100 and roomid 5 give 105.
			_h_ += this.roominfo.GetHashCode();
			_h_ += this.roomid;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roominfo).Append(",");
			_sb_.Append(this.roomid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : global::com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new global::com.syvanex.fight.CsChangeRoomInfo();
			}
		}
    }
}
