/*
 * Sends a room id with a password string as fight message 1245247. The int is written first and
 * the password follows as UTF-16, and unmarshal reads them in that same order. The default
 * constructor starts password as an empty string, so Equals, GetHashCode and ToString, which call
 * members on it, work on an instance the Factory has just made.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsRoomPassword : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245247;
		
		public int roomid;
		public string password;
		
		public CsRoomPassword()
		{
			password = string.Empty;
		}
		
		public CsRoomPassword(int _roomid_, string _password_)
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
			if (_o1_ is CsRoomPassword)
			{
				var _o_ = (CsRoomPassword)_o1_;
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
			// Prints T plus the password's length rather than its text, so "abc" shows as T3.
			__sb.Append("T").Append(password.Length).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsRoomPassword();
			}
		}
	}
}
