/*
 * Fight message 1245249 carrying a room id and a password string, laid out like CsRoomPassword.
 * The int goes first, then the password as UTF-16, and unmarshal reads them back in the same
 * order. The default constructor sets password to an empty string, so the members that call
 * methods on it work on a fresh Factory instance.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsWatchRoom : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245249;
		
		public int roomid;
		public string password;
		
		public CsWatchRoom()
		{
			password = string.Empty;
		}
		
		public CsWatchRoom(int _roomid_, string _password_)
		{
			roomid = _roomid_;
			password = _password_;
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
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			_os_.marshal(this.password, "utf-16");
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			password = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsWatchRoom)
			{
				var _o_ = (CsWatchRoom)_o1_;
				if (roomid != _o_.roomid) return false;
				if (!password.Equals(_o_.password)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			__h += roomid;
			__h += password.GetHashCode();
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(roomid).Append(",");
			// The password's text is not printed, only T and its length, so a 6-character password
			// shows as T6.
			__sb.Append("T").Append(password.Length).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsWatchRoom();
			}
		}
	}
}
