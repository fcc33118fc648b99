/*
 * Carries a text plus a role id, name, vip level, month card, icon and rank as a protocol, with
 * both strings as UTF-16 and the rest as ints in declaration order. process passes the decoded
 * instance to TalkManager.Response. Its fields, wire layout, equality and hash match
 * PrivateMessage exactly; only the type number returned by getType differs.
 */
namespace com.syvanex.chat
{
	public class UserRollingMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851973;
		public string content;
		public int roleid;
		public string name;
		public int viplevel;
		public int monthcard;
		public int icon;
		public int rank;

		/// <summary>
		/// Empty strings keep Equals, GetHashCode and ToString from dereferencing null before
		/// unmarshal runs.
		/// </summary>
		public UserRollingMessage()
		{
			content = string.Empty;
			name = string.Empty;
		}

		public UserRollingMessage(string _content_, int _roleid_, string _name_, int _viplevel_, int _monthcard_, int _icon_, int _rank_)
		{
			content = _content_;
			roleid = _roleid_;
			name = _name_;
			viplevel = _viplevel_;
			monthcard = _monthcard_;
			icon = _icon_;
			rank = _rank_;
		}

		protected override void process()
		{
			TalkManager.Response(this);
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
			_os_.marshal(content, "utf-16");
			_os_.marshal(roleid);
			_os_.marshal(name, "utf-16");
			_os_.marshal(viplevel);
			_os_.marshal(monthcard);
			_os_.marshal(icon);
			_os_.marshal(rank);
			return _os_;
		}

		/// <summary>
		/// Mirrors marshal exactly: string, int, string, then four ints; a mismatch misaligns every
		/// later read.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			content = _os_.unmarshal_String("utf-16");
			roleid = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			viplevel = _os_.unmarshal_int();
			monthcard = _os_.unmarshal_int();
			icon = _os_.unmarshal_int();
			rank = _os_.unmarshal_int();
			return _os_;
		}
		
		/// <summary>
		/// Checks fields in declaration order and returns false at the first difference; an object
		/// that is not a UserRollingMessage is never equal.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is UserRollingMessage)
			{
				UserRollingMessage _o_ = (UserRollingMessage)_o1_;
				if (!content.Equals(_o_.content)) return false;
				if (roleid != _o_.roleid) return false;
				if (!name.Equals(_o_.name)) return false;
				if (viplevel != _o_.viplevel) return false;
				if (monthcard != _o_.monthcard) return false;
				if (icon != _o_.icon) return false;
				if (rank != _o_.rank) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += content.GetHashCode();
			_h_ += roleid;
			_h_ += name.GetHashCode();
			_h_ += viplevel;
			_h_ += monthcard;
			_h_ += icon;
			_h_ += rank;
			return _h_;
		}

		/// <summary>
		/// content "hey", roleid 11, name "Bo", then 3, 1, 20, 6 print as (T3,11,T2,3,1,20,6,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(viplevel).Append(",");
			_sb_.Append(monthcard).Append(",");
			_sb_.Append(icon).Append(",");
			_sb_.Append(rank).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new UserRollingMessage();
			}
		}
	}
}
