/*
 * Delivers a room's roomid and a ctalkid string. On receipt, process stores only ctalkid in
 * FightManager.CTalkRoomId and does not use roomid there.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.fight
{
	//战斗房间的ctalk id
    public class ScCTalkRoomInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245248;
		public int roomid;
		public string ctalkid;

		/// <summary>
		/// Starting ctalkid as an empty string keeps Equals, GetHashCode and ToString from meeting
		/// null before unmarshal sets it.
		/// </summary>
		public ScCTalkRoomInfo()
		{
			this.ctalkid = string.Empty;
		}

		public ScCTalkRoomInfo(int _roomid_, string _ctalkid_)
		{
			this.roomid = _roomid_;
			this.ctalkid = _ctalkid_;
		}

		protected override void process()
		{
            FightManager.CTalkRoomId = this.ctalkid;
		}

		public override int getType()
		{
			return 1245248;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			// The string is written under the "utf-16" encoding name, and unmarshal reads it under
			// the same name. The two names must match, or the text comes back garbled.
			_os_.marshal(this.ctalkid, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			this.ctalkid = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScCTalkRoomInfo)
			{
				ScCTalkRoomInfo _o_ = (ScCTalkRoomInfo)_o1_;
				if (this.roomid != _o_.roomid)
				{
					return false;
				}
				if (!this.ctalkid.Equals(_o_.ctalkid))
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
			_h_ += this.roomid.GetHashCode();
			_h_ += this.ctalkid.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roomid).Append(",");
			// Prints T and the text length rather than the text itself; for example, a
			// six-character ctalkid shows as T6.
			_sb_.Append("T").Append(this.ctalkid.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new ScCTalkRoomInfo();
			}
		}
	}
}
