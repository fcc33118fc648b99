/*
 * Carries a team chat text with a room id and a role id as a protocol. marshal writes roomid,
 * roleid, then content as UTF-16, and unmarshal reads them back in that same order. process hands
 * the decoded instance to FightManager.Response. Factory returns an empty instance whose content
 * starts as the empty string.
 */
namespace com.syvanex.chat
{
	public class ChatMessageInTeam : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851998;
		public int roomid;
		public int roleid;
		public string content;

		public ChatMessageInTeam()
		{
			content = string.Empty;
		}

		public ChatMessageInTeam(int _roomid_, int _roleid_, string _content_)
		{
			roomid = _roomid_;
			roleid = _roleid_;
			content = _content_;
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
			return true;
		}

		/// <summary>
		/// Field order here is the wire format; unmarshal must read roomid, roleid, then content,
		/// or every later value is misread.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(roomid);
			_os_.marshal(roleid);
			_os_.marshal(content, "utf-16");
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			content = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ChatMessageInTeam)
			{
				ChatMessageInTeam _o_ = (ChatMessageInTeam)_o1_;
				if (roomid != _o_.roomid) return false;
				if (roleid != _o_.roleid) return false;
				if (!content.Equals(_o_.content)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roomid;
			_h_ += roleid;
			_h_ += content.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// String fields are printed only by length: roomid 3, roleid 7, content "hi" gives
		/// (3,7,T2,), trailing comma included.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ChatMessageInTeam();
			}
		}
	}
}
