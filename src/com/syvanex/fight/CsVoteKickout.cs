/*
 * Fight message 1245255 with three ints: roomid, kickoutid and reason. marshal writes them in that
 * order and unmarshal reads them back in the same order, so a new field has to be added at the
 * same point in both. The Factory makes empty instances for reading. Equals, GetHashCode and
 * CompareTo each go through the three fields in the same order.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsVoteKickout : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245255;
		
		public int roomid;
		public int kickoutid;
		public int reason;
		
		public CsVoteKickout()
		{
		}
		
		public CsVoteKickout(int _roomid_, int _kickoutid_, int _reason_)
		{
			roomid = _roomid_;
			kickoutid = _kickoutid_;
			reason = _reason_;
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
			_os_.marshal(this.roomid);
			_os_.marshal(this.kickoutid);
			_os_.marshal(this.reason);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			kickoutid = _os_.unmarshal_int();
			reason = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsVoteKickout)
			{
				var _o_ = (CsVoteKickout)_o1_;
				if (roomid != _o_.roomid) return false;
				if (kickoutid != _o_.kickoutid) return false;
				if (reason != _o_.reason) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// Sums the three fields: roomid 2, kickoutid 30 and reason 1 give 33.
			var __h = 0;
			__h += roomid;
			__h += kickoutid;
			__h += reason;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(roomid).Append(",");
			__sb.Append(kickoutid).Append(",");
			__sb.Append(reason).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsVoteKickout();
			}
		}
		
		/// <summary>
		/// Compares roomid, then kickoutid, then reason, and returns the first nonzero difference.
		/// Equality on all three gives 0.
		/// </summary>
		public int CompareTo(CsVoteKickout _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			_c_ = kickoutid - _o_.kickoutid;
			if (0 != _c_) return _c_;
			_c_ = reason - _o_.reason;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
