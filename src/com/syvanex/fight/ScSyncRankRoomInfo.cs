/*
 * Carries an id, a RoomInfo, and two maps keyed by int holding PlayerInfo and PlayerGunPartsInfo,
 * and passes them to FightManager.Response. The default constructor allocates all three objects
 * because unmarshal decodes roominfo in place and adds into both maps. Stream order is id,
 * roominfo, the player map as a count followed by key/value pairs, then the gun parts map in the
 * same form. Nothing here checks that the two maps hold the same keys.
 */
using System;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScSyncRankRoomInfo : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245243;

		public int id;
		public com.syvanex.room.RoomInfo roominfo;
		public System.Collections.Generic.Dictionary<int, PlayerInfo> players;
		public System.Collections.Generic.Dictionary<int, com.syvanex.room.PlayerGunPartsInfo> playersgunparts;

		public ScSyncRankRoomInfo()
		{
			// Unmarshal calls roominfo.unmarshal on this object instead of creating one, so it
			// must exist before decoding.
			roominfo = new com.syvanex.room.RoomInfo();
			players = new System.Collections.Generic.Dictionary<int, PlayerInfo>();
			playersgunparts = new System.Collections.Generic.Dictionary<int, com.syvanex.room.PlayerGunPartsInfo>();
		}

		public ScSyncRankRoomInfo(int _id_, com.syvanex.room.RoomInfo _roominfo_, System.Collections.Generic.Dictionary<int, PlayerInfo> _players_, System.Collections.Generic.Dictionary<int, com.syvanex.room.PlayerGunPartsInfo> _playersgunparts_)
		{
			id = _id_;
			// All three objects are stored by reference, and none may be null because marshal and
			// _validator_ use each of them.
			roominfo = _roominfo_;
			players = _players_;
			playersgunparts = _playersgunparts_;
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
			// Checks the room first, then each player, then each gun parts entry, and returns
			// false at the first failure; empty maps pass.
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
			_os_.marshal(id);
			_os_.marshal(roominfo);
			// Each map is written as a compact count followed by int keys and their values' own
			// marshalled forms.
			_os_.compact_uint32(players.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, PlayerInfo> _e_ in players)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			_os_.compact_uint32(playersgunparts.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.room.PlayerGunPartsInfo> _e_ in playersgunparts)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			// Decodes into the roominfo that the constructor allocated.
			roominfo.unmarshal(_os_);
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				PlayerInfo _v_ = new PlayerInfo();
				_v_.unmarshal(_os_);
				// A repeated player key makes Dictionary.Add throw, so the gun parts map is never
				// read.
				players.Add(_k_, _v_);
			}
			// This second count is read only after every player entry is consumed, because it
			// follows them in the stream.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				com.syvanex.room.PlayerGunPartsInfo _v_ = new com.syvanex.room.PlayerGunPartsInfo();
				_v_.unmarshal(_os_);
				playersgunparts.Add(_k_, _v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSyncRankRoomInfo)
			{
				ScSyncRankRoomInfo _o_ = (ScSyncRankRoomInfo)_o1_;
				if (id != _o_.id) return false;
				if (!roominfo.Equals(_o_.roominfo)) return false;
				if (!players.Equals(_o_.players)) return false;
				if (!playersgunparts.Equals(_o_.playersgunparts)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += id;
			// The hash adds id to the hashes of the room and both maps.
			_h_ += roominfo.GetHashCode();
			_h_ += players.GetHashCode();
			_h_ += playersgunparts.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(roominfo).Append(",");
			_sb_.Append(players).Append(",");
			_sb_.Append(playersgunparts).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSyncRankRoomInfo();
			}
		}
	}
}
