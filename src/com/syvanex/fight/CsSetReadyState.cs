/*
 * Fight message 1245194 with two ints, ready and roomid, written in that order by marshal and read
 * back in that order by unmarshal. The Factory creates empty instances for unmarshal to fill.
 * Equals, GetHashCode and CompareTo each go through the two fields, ready before roomid.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsSetReadyState : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245194;
		
		public int ready;
		public int roomid;
		
		public CsSetReadyState()
		{
		}
		
		public CsSetReadyState(int _ready_, int _roomid_)
		{
			ready = _ready_;
			roomid = _roomid_;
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
		
		/// <summary>
		/// ready goes out before roomid. Swapping these lines without also changing unmarshal would
		/// swap the two values on the receiving side.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.ready);
			_os_.marshal(this.roomid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			ready = _os_.unmarshal_int();
			roomid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsSetReadyState)
			{
				var _o_ = (CsSetReadyState)_o1_;
				if (ready != _o_.ready) return false;
				if (roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			// Adds the two fields, so ready 1 in room 9 hashes to 10, the same as ready 9 in room
			// 1.
			__h += ready;
			__h += roomid;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(ready).Append(",");
			__sb.Append(roomid).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsSetReadyState();
			}
		}
		
		/// <summary>
		/// Orders by ready first, and the roomid difference decides only when ready is equal.
		/// </summary>
		public int CompareTo(CsSetReadyState _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			_c_ = ready - _o_.ready;
			if (0 != _c_) return _c_;
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
