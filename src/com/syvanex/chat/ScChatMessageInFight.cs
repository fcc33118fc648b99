/*
 * Carries a room id, a role id, a text and a target as a protocol in that wire order, with content
 * as UTF-16. process unpacks the fields into WarTalker.Recv rather than passing the object.
 */
namespace com.syvanex.chat
{
	public class ScChatMessageInFight : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 852000;
		public int roomid;
		public int roleid;
		public string content;
		public int target;

		public ScChatMessageInFight()
		{
			content = string.Empty;
		}

		/// <summary>
		/// content must be non-null; Equals, GetHashCode and ToString call members on it.
		/// </summary>
		public ScChatMessageInFight(int _roomid_, int _roleid_, string _content_, int _target_)
		{
			roomid = _roomid_;
			roleid = _roleid_;
			content = _content_;
			target = _target_;
		}

		/// <summary>
		/// Argument order differs from wire order: Recv gets roomid, target, roleid, content, so
		/// target comes before roleid here.
		/// </summary>
		protected override void process()
		{
            WarTalker.Recv(roomid, target, roleid, content);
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
		/// target is written after content, unlike CsChatMessageInFight, where target precedes
		/// content; the two layouts are not interchangeable.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(roomid);
			_os_.marshal(roleid);
			_os_.marshal(content, "utf-16");
			_os_.marshal(target);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			content = _os_.unmarshal_String("utf-16");
			target = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScChatMessageInFight)
			{
				ScChatMessageInFight _o_ = (ScChatMessageInFight)_o1_;
				if (roomid != _o_.roomid) return false;
				if (roleid != _o_.roleid) return false;
				if (!content.Equals(_o_.content)) return false;
				if (target != _o_.target) return false;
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
			_h_ += target;
			return _h_;
		}

		/// <summary>
		/// roomid 2, roleid 8, content "ok" and target 5 print as (2,8,T2,5,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(target).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScChatMessageInFight();
			}
		}
	}
}
