/*
 * Packs a room id, a target and a text as a protocol. marshal writes roomid, target, then content
 * as UTF-16, and unmarshal reads them back in that same order. process is empty, so receiving it
 * runs no code here.
 */
namespace com.syvanex.chat
{
	public class CsChatMessageInFight : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851999;
		public int roomid;
		public int target;
		public string content;

		public CsChatMessageInFight()
		{
			content = string.Empty;
		}

		/// <summary>
		/// Stores content as given; Equals, GetHashCode and ToString call members on content, so it
		/// must not be null.
		/// </summary>
		public CsChatMessageInFight(int _roomid_, int _target_, string _content_)
		{
			roomid = _roomid_;
			target = _target_;
			content = _content_;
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

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(roomid);
			_os_.marshal(target);
			_os_.marshal(content, "utf-16");
			return _os_;
		}

		/// <summary>
		/// Reads in marshal's order; a field written as an int must be read as an int at the same
		/// position, or the later values shift.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			target = _os_.unmarshal_int();
			content = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsChatMessageInFight)
			{
				CsChatMessageInFight _o_ = (CsChatMessageInFight)_o1_;
				if (roomid != _o_.roomid) return false;
				if (target != _o_.target) return false;
				if (!content.Equals(_o_.content)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roomid;
			_h_ += target;
			_h_ += content.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(target).Append(",");
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new CsChatMessageInFight();
			}
		}
	}
}
