/*
 * Carries a line index and a list of RoomStatus entries between the stream and FightManager.
 * Factory builds an empty instance, unmarshal fills it, and process hands it to
 * FightManager.Response. Marshal writes the same fields in the same order that unmarshal reads
 * them, so both ends agree on the layout.
 */
using System;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScRoomList : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245210;

		public int lineidx;
		public System.Collections.Generic.List<RoomStatus> roomstatus;

		public ScRoomList()
		{
			// The list is allocated here because unmarshal only appends to it, and a Factory-built
			// instance needs a list to add into.
			roomstatus = new System.Collections.Generic.List<RoomStatus>();
		}

		public ScRoomList(int _lineidx_, System.Collections.Generic.List<RoomStatus> _roomstatus_)
		{
			lineidx = _lineidx_;
			// The caller's list is kept by reference, so later changes to it show up in this
			// message; it must not be null because marshal reads its Count.
			roomstatus = _roomstatus_;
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
			foreach (RoomStatus _v_ in roomstatus)
				if (!_v_._validator_())
					return false;
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(lineidx);
			// Layout is the index, then a compact entry count, then each entry in list order; an
			// empty list writes only the count.
			_os_.compact_uint32(roomstatus.Count);
			foreach (RoomStatus _v_ in roomstatus)
				_os_.marshal(_v_);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			lineidx = _os_.unmarshal_int();
			// Entries are appended, so decoding twice into one instance keeps the earlier entries;
			// a count of zero adds nothing.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				RoomStatus _v_ = new RoomStatus();
				_v_.unmarshal(_os_);
				roomstatus.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRoomList)
			{
				ScRoomList _o_ = (ScRoomList)_o1_;
				if (lineidx != _o_.lineidx) return false;
				if (!roomstatus.Equals(_o_.roomstatus)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += lineidx;
			_h_ += roomstatus.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(lineidx).Append(",");
			_sb_.Append(roomstatus).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScRoomList();
			}
		}
	}
}
