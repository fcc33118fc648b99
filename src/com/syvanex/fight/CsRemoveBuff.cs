/*
 * Carries a room id and a buff id as fight message 1245274, written and read as two ints in the
 * order roomid then buffid. marshal and unmarshal must keep that same order, because the reader
 * takes the ints back in the sequence they were written. The nested Factory makes blank instances,
 * which unmarshal then fills. Equals, GetHashCode and CompareTo all work field by field over the
 * same two values.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsRemoveBuff : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245274;
		
		public int roomid;
		public int buffid;
		
		public CsRemoveBuff()
		{
		}
		
		public CsRemoveBuff(int _roomid_, int _buffid_)
		{
			roomid = _roomid_;
			buffid = _buffid_;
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
		/// Writes roomid first, then buffid, and unmarshal relies on this order.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			_os_.marshal(this.buffid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			buffid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsRemoveBuff)
			{
				var _o_ = (CsRemoveBuff)_o1_;
				if (roomid != _o_.roomid) return false;
				if (buffid != _o_.buffid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			// The hash is a plain sum of the fields, so (7, 3) and (3, 7) both hash to 10, while
			// equal objects still get equal hashes.
			__h += roomid;
			__h += buffid;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(roomid).Append(",");
			__sb.Append(buffid).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsRemoveBuff();
			}
		}
		
		/// <summary>
		/// Orders by roomid, then by buffid, returning the difference of the first unequal pair:
		/// roomid 5 against 3 gives 2.
		/// </summary>
		public int CompareTo(CsRemoveBuff _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			_c_ = buffid - _o_.buffid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
