/*
 * Carries an inviter's int id, a BasicInfo about the inviter, a room id, a game mode, an
 * isquingifying int and a password string. marshal writes these in that order, encoding BasicInfo
 * through its own marshaling and pwd as a UTF-16 string. unmarshal reads them back the same way,
 * and process hands the message to FightManager.Response.
 */
using System;

using com.syvanex.io;

namespace com.syvanex.fight
{
	public class ScInviteInfo:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245196;
		public int inviter;
        
        public com.syvanex.friend.BasicInfo inviterinfo;
		public int roomid;
		public int gamemode;
		public int isquingifying;
		public string pwd;

		/// <summary>
		/// Starts pwd as an empty string and inviterinfo as a new object, so Equals, GetHashCode
		/// and ToString can dereference both on a default-built instance. The other constructor
		/// needs non-null arguments for the same reason.
		/// </summary>
		public ScInviteInfo(){
			inviterinfo=new com.syvanex.friend.BasicInfo();
			pwd=System.String.Empty;
		}

		public ScInviteInfo(int _inviter_, com.syvanex.friend.BasicInfo _inviterinfo_, int _roomid_, int _gamemode_, int _isquingifying_, string _pwd_)
		{
			inviter = _inviter_;
			inviterinfo = _inviterinfo_;
			roomid = _roomid_;
			gamemode = _gamemode_;
			isquingifying = _isquingifying_;
			pwd = _pwd_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			return 1245196;
		}

		public bool _validator_() {			
			// Only inviterinfo has a validator to consult; the int fields and pwd are not checked.
			if (!inviterinfo._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.marshal(inviter);
			_os_.marshal(inviterinfo);
			_os_.marshal(roomid);
			_os_.marshal(gamemode);
			_os_.marshal(isquingifying);
			// unmarshal must use the same "utf-16" encoding name, or the text read back will not
			// match.
			_os_.marshal(pwd,"utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			inviter = _os_.unmarshal_int();
			inviterinfo.unmarshal(_os_);
			roomid = _os_.unmarshal_int();
			gamemode = _os_.unmarshal_int();
			isquingifying = _os_.unmarshal_int();
			pwd = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScInviteInfo) {
            	ScInviteInfo _o_ = (ScInviteInfo)_o1_;
				if (inviter != _o_.inviter) return false;
				if (!inviterinfo.Equals(_o_.inviterinfo)) return false;
				if (roomid != _o_.roomid) return false;
				if (gamemode != _o_.gamemode) return false;
				if (isquingifying != _o_.isquingifying) return false;
				if (!pwd.Equals(_o_.pwd)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += inviter;
			_h_ += inviterinfo.GetHashCode();
			_h_ += roomid;
			_h_ += gamemode;
			_h_ += isquingifying;
			_h_ += pwd.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(inviter).Append(",");
			_sb_.Append(inviterinfo).Append(",");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(gamemode).Append(",");
			_sb_.Append(isquingifying).Append(",");
			// Logs only the password's length after a T, so "abcd" appears as T4 and the text
			// itself never reaches the output.
			_sb_.Append("T").Append(pwd.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScInviteInfo(); }
		}
	}
}
