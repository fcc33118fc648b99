/*
 * Fight message 1245202 carrying a room id. Unlike the field-only messages beside it, process
 * passes the received instance to FightManager.Response, so the handling lives there. The int is
 * the whole body, and the Factory makes the blank instances that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class Dismiss : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245202;
		
		public int roomid;
		
		public Dismiss()
		{
		}
		
		public Dismiss(int _roomid_)
		{
			roomid = _roomid_;
		}
		
		protected override void process()
		{
			// Passes this whole instance, roomid included, to FightManager, and does nothing else
			// here.
			FightManager.Response(this);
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
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is Dismiss)
			{
				var _o_ = (Dismiss)_o1_;
				if (roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			__h += roomid;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(roomid).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new Dismiss();
			}
		}
		
		public int CompareTo(Dismiss _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			// Room 3 against room 7 gives -4, so this instance sorts first.
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
