/*
 * Carries a room's connection details (room id, ip, port, an opaque byte token and a level id) as
 * one xio protocol message of type 1245189. unmarshal reads the fields in the same order marshal
 * writes them, so that sequence is the wire format. process then hands the decoded message to
 * FightManager.Response. Equals, GetHashCode and ToString work field by field over the same five
 * values.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight
{
	/// <summary>
	/// 登陆Room成功返回，用作继续游戏
	/// </summary>
	public class ScLoginRoom : xio.Protocol
	{
		/// <summary>
		/// Type code that getType returns to identify this message.
		/// </summary>
		public const int PROTOCOL_TYPE = 1245189;

		public int roomid;
		
		public string ip;
		
		public int port;
		
		public Octets token;
		
		public int levelid;
		
        public ScLoginRoom()
		{
			// These non-null defaults let ToString, Equals and GetHashCode read ip.Length and
			// token before any unmarshal has run.
			ip = string.Empty;
			token = new Octets();
		}
		
        public ScLoginRoom(int _roomid_, string _ip_, int _port_, Octets _token_, int _levelid_)
		{
			roomid = _roomid_;
			ip = _ip_;
			port = _port_;
			token = _token_;
			levelid = _levelid_;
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
			// The string is written with the "utf-16" encoding name, and unmarshal reads it back
			// with the same name. Changing one side alone would garble ip and every field after
			// it.
			_os_.marshal(ip, "utf-16");
			_os_.marshal(port);
			_os_.marshal(token);
			_os_.marshal(levelid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			ip = _os_.unmarshal_String("utf-16");
			port = _os_.unmarshal_int();
			token = _os_.unmarshal_Octets();
			levelid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLoginRoom) {
				ScLoginRoom _o_ = (ScLoginRoom)_o1_;
				if (roomid != _o_.roomid) return false;
				if (!ip.Equals(_o_.ip)) return false;
				if (port != _o_.port) return false;
				if (!token.Equals(_o_.token)) return false;
				if (levelid != _o_.levelid) return false;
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
			_h_ += levelid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append("T").Append(ip.Length).Append(",");
			_sb_.Append(port).Append(",");
			_sb_.Append("B").Append(token.size()).Append(",");
			_sb_.Append(levelid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScLoginRoom();
			}
		}
	}
}
