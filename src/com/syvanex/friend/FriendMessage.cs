/*
 * Carries one message as a friendid, a time and the message text, and converts it to and from an
 * OctetsStream. marshal and unmarshal must handle the three fields in the same order. Equals,
 * GetHashCode and ToString work on the same three fields.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.friend{
	public class FriendMessage : Marshal{

		public int friendid ;
		public int time ;
		public string message ;
		public FriendMessage()  {
			// Starts the text empty rather than null, so Equals, GetHashCode and ToString can call
			// methods on message and read message.Length on a fresh instance.
			message = string.Empty;
		}		
		public FriendMessage(int _friendid_ ,int _time_ ,string _message_)  {
			friendid = _friendid_ ;
			time = _time_ ;
			message = _message_ ;
		}
		
		public bool _validator_()  {
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.friendid);
			_os_.marshal(this.time);
			// The text is written with the "utf-16" encoding name, and unmarshal reads it back
			// with the same name. Changing one side alone would garble the text.
			_os_.marshal(this.message, "utf-16");
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.friendid = _os_.unmarshal_int();
			this.time = _os_.unmarshal_int();
			this.message = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is FriendMessage)  {
				FriendMessage _o_ = (FriendMessage)_o1_;
				if (friendid != _o_.friendid)
					return false;
				if (time != _o_.time)
					return false;
				if (!message.Equals(_o_.message))
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.friendid;
			_h_ += this.time;
			_h_ += this.message.GetHashCode();
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.friendid).Append(",");
			sb.Append(this.time).Append(",");
			// Only the text length is printed, after a T. A message "hello" appears as T5, and the
			// text itself never reaches the output.
			sb.Append("T").Append(this.message.Length).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
	
	}
}
