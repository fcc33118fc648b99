/*
 * Fight message 1245252 holding roomid and ready, both ints. Unlike CsSetReadyState, roomid is
 * written first here and ready second, and unmarshal reads them in that same order. The Factory
 * creates blank instances for reading. Equals, GetHashCode and CompareTo handle roomid before
 * ready.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsWatchReady : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245252;
		
		public int roomid;
		public int ready;
		
		public CsWatchReady()
		{
		}
		
		public CsWatchReady(int _roomid_, int _ready_)
		{
			roomid = _roomid_;
			ready = _ready_;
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
			// This order must match unmarshal, since reading ready first would put the room id
			// into ready.
			_os_.marshal(this.roomid);
			_os_.marshal(this.ready);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			ready = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsWatchReady)
			{
				var _o_ = (CsWatchReady)_o1_;
				if (roomid != _o_.roomid) return false;
				if (ready != _o_.ready) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			__h += roomid;
			__h += ready;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(roomid).Append(",");
			__sb.Append(ready).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsWatchReady();
			}
		}
		
		public int CompareTo(CsWatchReady _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			// Room first, then ready: with both rooms at 4 and ready at 1 against 0, the result is
			// 1.
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			_c_ = ready - _o_.ready;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
