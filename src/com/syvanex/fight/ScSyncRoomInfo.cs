/*
 * Carries a RoomInfo, an owner, a PlayerInfo map, a roomid, a PlayerGunPartsInfo map and a
 * replaceid, and passes them to FightManager.Response when processed. The default constructor
 * allocates the room and both maps, because unmarshal fills roominfo in place and adds into the
 * maps. The int fields are interleaved with the objects in the stream, so marshal and unmarshal
 * must keep exactly the same sequence. If one field is moved on only one side, every value after
 * it is misread.
 */
using System;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScSyncRoomInfo : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245190;

		public com.syvanex.room.RoomInfo roominfo;
		public int owner;
		public System.Collections.Generic.Dictionary<int, PlayerInfo> players;
		public int roomid;
		public System.Collections.Generic.Dictionary<int, com.syvanex.room.PlayerGunPartsInfo> playersgunparts;
		public int replaceid;

		public ScSyncRoomInfo()
		{
			// Allocated up front because unmarshal decodes into this existing object rather than
			// creating one.
			roominfo = new com.syvanex.room.RoomInfo();
			players = new System.Collections.Generic.Dictionary<int, PlayerInfo>();
			playersgunparts = new System.Collections.Generic.Dictionary<int, com.syvanex.room.PlayerGunPartsInfo>();
		}

		public ScSyncRoomInfo(com.syvanex.room.RoomInfo _roominfo_, int _owner_, System.Collections.Generic.Dictionary<int, PlayerInfo> _players_, int _roomid_, System.Collections.Generic.Dictionary<int, com.syvanex.room.PlayerGunPartsInfo> _playersgunparts_, int _replaceid_)
		{
			// All three objects are kept by reference and must be non-null, since marshal,
			// _validator_, Equals and GetHashCode use each of them.
			roominfo = _roominfo_;
			owner = _owner_;
			players = _players_;
			roomid = _roomid_;
			playersgunparts = _playersgunparts_;
			replaceid = _replaceid_;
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
			// Validation checks the room, then each player, then each gun parts entry, and stops
			// at the first failure; empty maps pass.
			if (!roominfo._validator_())
				return false;
			foreach (System.Collections.Generic.KeyValuePair<int, PlayerInfo> _e_ in players)
				if (!_e_.Value._validator_())
					return false;
			foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.room.PlayerGunPartsInfo> _e_ in playersgunparts)
				if (!_e_.Value._validator_())
					return false;
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The room goes first and owner follows, so unmarshal must decode the room before
			// reading owner.
			_os_.marshal(roominfo);
			_os_.marshal(owner);
			_os_.compact_uint32(players.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, PlayerInfo> _e_ in players)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			// roomid sits between the two maps, so it separates the player entries from the gun
			// parts count.
			_os_.marshal(roomid);
			_os_.compact_uint32(playersgunparts.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.room.PlayerGunPartsInfo> _e_ in playersgunparts)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			// replaceid is last, read only after both maps are fully consumed.
			_os_.marshal(replaceid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Decodes into the RoomInfo allocated by the constructor.
			roominfo.unmarshal(_os_);
			owner = _os_.unmarshal_int();
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				PlayerInfo _v_ = new PlayerInfo();
				_v_.unmarshal(_os_);
				// A repeated key makes Dictionary.Add throw, so roomid, the gun parts map and
				// replaceid are left unread.
				players.Add(_k_, _v_);
			}
			// Read only after the player loop has consumed its full count of entries.
			roomid = _os_.unmarshal_int();
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				com.syvanex.room.PlayerGunPartsInfo _v_ = new com.syvanex.room.PlayerGunPartsInfo();
				_v_.unmarshal(_os_);
				// A repeated key here likewise throws, leaving replaceid unread.
				playersgunparts.Add(_k_, _v_);
			}
			replaceid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSyncRoomInfo)
			{
				ScSyncRoomInfo _o_ = (ScSyncRoomInfo)_o1_;
				if (!roominfo.Equals(_o_.roominfo)) return false;
				if (owner != _o_.owner) return false;
				if (!players.Equals(_o_.players)) return false;
				if (roomid != _o_.roomid) return false;
				if (!playersgunparts.Equals(_o_.playersgunparts)) return false;
				if (replaceid != _o_.replaceid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash sums the three object hashes with owner, roomid and replaceid.
			_h_ += roominfo.GetHashCode();
			_h_ += owner;
			_h_ += players.GetHashCode();
			_h_ += roomid;
			_h_ += playersgunparts.GetHashCode();
			_h_ += replaceid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Fields appear in stream order, each followed by a comma, with the room and maps
			// shown through their own ToString.
			_sb_.Append(roominfo).Append(",");
			_sb_.Append(owner).Append(",");
			_sb_.Append(players).Append(",");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(playersgunparts).Append(",");
			_sb_.Append(replaceid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSyncRoomInfo();
			}
		}
	}
}
