/*
 * Carries a room id, role id, text, name, vip level and month card as a protocol, with both
 * strings as UTF-16 and the rest as ints. marshal and unmarshal share the declaration order.
 * process spreads the fields into a six-argument WarTalker.Recv, a different argument list from
 * the four-argument call in ScChatMessageInFight.
 */
namespace com.syvanex.chat
{
	public class ScChatMessageInFightWatch : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 852001;
		public int roomid;
		public int roleid;
		public string content;
		public string name;
		public int viplevel;
		public int monthcard;

		/// <summary>
		/// Both strings start empty so Equals, GetHashCode and ToString can run before unmarshal
		/// fills the instance.
		/// </summary>
		public ScChatMessageInFightWatch()
		{
			content = string.Empty;
			name = string.Empty;
		}

		public ScChatMessageInFightWatch(int _roomid_, int _roleid_, string _content_, string _name_, int _viplevel_, int _monthcard_)
		{
			roomid = _roomid_;
			roleid = _roleid_;
			content = _content_;
			name = _name_;
			viplevel = _viplevel_;
			monthcard = _monthcard_;
		}

		protected override void process()
		{
            // Recv takes name before content and monthcard before viplevel, the reverse of the
            // field and wire order; keep this mapping when editing either side.
            WarTalker.Recv(roomid, roleid, name, content, monthcard, viplevel);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(roomid);
			_os_.marshal(roleid);
			_os_.marshal(content, "utf-16");
			_os_.marshal(name, "utf-16");
			_os_.marshal(viplevel);
			_os_.marshal(monthcard);
			return _os_;
		}

		/// <summary>
		/// Reads roomid, roleid, content, name, viplevel, monthcard, matching marshal step for
		/// step.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			content = _os_.unmarshal_String("utf-16");
			name = _os_.unmarshal_String("utf-16");
			viplevel = _os_.unmarshal_int();
			monthcard = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScChatMessageInFightWatch)
			{
				ScChatMessageInFightWatch _o_ = (ScChatMessageInFightWatch)_o1_;
				if (roomid != _o_.roomid) return false;
				if (roleid != _o_.roleid) return false;
				if (!content.Equals(_o_.content)) return false;
				if (!name.Equals(_o_.name)) return false;
				if (viplevel != _o_.viplevel) return false;
				if (monthcard != _o_.monthcard) return false;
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
			_h_ += name.GetHashCode();
			_h_ += viplevel;
			_h_ += monthcard;
			return _h_;
		}

		/// <summary>
		/// Strings appear only as lengths: content "gg" and name "Ann" show as T2 and T3.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(viplevel).Append(",");
			_sb_.Append(monthcard).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScChatMessageInFightWatch();
			}
		}
	}
}
