/*
 * Fight message 1245281 carrying a single int, friendid, which marshal writes and unmarshal reads
 * back. Every comparison member works on friendid alone: Equals matches it, GetHashCode returns it
 * and CompareTo subtracts it. The Factory gives empty instances for the reader to fill.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsWatchFriendRoom : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245281;
		
		public int friendid;
		
		public CsWatchFriendRoom()
		{
		}
		
		public CsWatchFriendRoom(int _friendid_)
		{
			friendid = _friendid_;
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
			// This int is the whole body, and unmarshal reads it back with unmarshal_int.
			_os_.marshal(this.friendid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			friendid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsWatchFriendRoom)
			{
				var _o_ = (CsWatchFriendRoom)_o1_;
				if (friendid != _o_.friendid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			__h += friendid;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(friendid).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsWatchFriendRoom();
			}
		}
		
		public int CompareTo(CsWatchFriendRoom _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			// friendid 8 against 5 gives 3, so this instance sorts after the other.
			_c_ = friendid - _o_.friendid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
