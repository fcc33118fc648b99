/*
 * Fight message 1245258 carrying a room id and a response code, both ints, written and read in
 * that order. RES_ACCEPT (0) and RES_REJECT (1) name the values for response. The Factory supplies
 * blank instances for unmarshal. Equality, hash and ordering work over roomid and then response.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsVoteKickoutResponse : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245258;
		
		public const int RES_ACCEPT = 0;
		
		public const int RES_REJECT = 1;
		
		public int roomid;
		public int response;
		
		public CsVoteKickoutResponse()
		{
		}
		
		public CsVoteKickoutResponse(int _roomid_, int _response_)
		{
			roomid = _roomid_;
			response = _response_;
		}
		
		protected override void process()
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		/// <summary>
		/// This always returns true, so response is not limited to the two RES_ values.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			_os_.marshal(this.response);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			response = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsVoteKickoutResponse)
			{
				var _o_ = (CsVoteKickoutResponse)_o1_;
				if (roomid != _o_.roomid) return false;
				if (response != _o_.response) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			__h += roomid;
			__h += response;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(roomid).Append(",");
			__sb.Append(response).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsVoteKickoutResponse();
			}
		}
		
		public int CompareTo(CsVoteKickoutResponse _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			// Room order decides first. Within the same room, RES_ACCEPT (0) sorts before
			// RES_REJECT (1) because 0 - 1 is -1.
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			_c_ = response - _o_.response;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
