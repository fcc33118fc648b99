/*
 * Uses the same layout as the plain room-login message with one more int, replaceid, appended
 * after levelid, under message type 1245286. marshal and unmarshal walk roomid, ip, port, token,
 * levelid and replaceid in that order. process passes the decoded message to
 * FightManager.Response.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight
{
	public class ScLoginRoomWithId : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245286;

		public int roomid;
		
		public string ip;
		
		public int port;
		
		public Octets token;
		
		public int levelid;
		
		public int replaceid;
		
        public ScLoginRoomWithId()
		{
			ip = string.Empty;
			token = new Octets();
		}
		
        /// <summary>
        /// The given string and Octets references are stored as passed. A null ip or token here
        /// makes Equals, GetHashCode and ToString throw later, when they dereference it.
        /// </summary>
        public ScLoginRoomWithId(int _roomid_, string _ip_, int _port_, Octets _token_, int _levelid_, int _replaceid_)
		{
			roomid = _roomid_;
			ip = _ip_;
			port = _port_;
			token = _token_;
			levelid = _levelid_;
			replaceid = _replaceid_;
		}
		
		override protected void process()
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

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(roomid);
			_os_.marshal(ip, "utf-16");
			_os_.marshal(port);
			_os_.marshal(token);
			_os_.marshal(levelid);
			_os_.marshal(replaceid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			ip = _os_.unmarshal_String("utf-16");
			port = _os_.unmarshal_int();
			token = _os_.unmarshal_Octets();
			levelid = _os_.unmarshal_int();
			replaceid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLoginRoomWithId) {
				ScLoginRoomWithId _o_ = (ScLoginRoomWithId)_o1_;
				if (roomid != _o_.roomid) return false;
				if (!ip.Equals(_o_.ip)) return false;
				if (port != _o_.port) return false;
				if (!token.Equals(_o_.token)) return false;
				if (levelid != _o_.levelid) return false;
				if (replaceid != _o_.replaceid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roomid;
			_h_ += ip.GetHashCode();
			_h_ += port;
			_h_ += token.GetHashCode();
			// The fields are combined as plain int sums, which wrap in the default unchecked
			// context instead of throwing. Swapping values between int fields leaves the hash
			// unchanged: roomid 3 with levelid 5 hashes like roomid 5 with levelid 3.
			_h_ += levelid;
			_h_ += replaceid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			// Only lengths are shown for the string and byte fields. For example, roomid 7, a
			// 9-character ip, port 8000, a 16-byte token, levelid 2 and replaceid 4 give
			// "(7,T9,8000,B16,2,4,)".
			_sb_.Append("T").Append(ip.Length).Append(",");
			_sb_.Append(port).Append(",");
			_sb_.Append("B").Append(token.size()).Append(",");
			_sb_.Append(levelid).Append(",");
			_sb_.Append(replaceid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	
		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScLoginRoomWithId();
			}
		}
	}
}
