/*
 * Carries a reason code, a criminalid value, a free-text extinfo string and a room id as fight
 * message 1245246. The four fields travel in that order, with extinfo encoded as UTF-16 between
 * the ints, and unmarshal reads them back in the same order. The REASON_ constants name the values
 * 0 to 3 for reason. The default constructor sets extinfo to an empty string, so Equals,
 * GetHashCode and ToString can call members on it in a fresh Factory instance.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsReport : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245246;
		
		public const int REASON_PLAYER = 0;
		
		public const int REASON_SHOOTVALIDATION = 1;
		
		public const int REASON_WRONGPOS = 2;
		
		public const int REASON_GUNCHANGE = 3;
		
		public int reason;
		public int criminalid;
		public string extinfo;
		public int roomid;
		
		public CsReport()
		{
			extinfo = string.Empty;
		}
		
		public CsReport(int _reason_, int _criminalid_, string _extinfo_, int _roomid_)
		{
			reason = _reason_;
			criminalid = _criminalid_;
			extinfo = _extinfo_;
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
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.reason);
			_os_.marshal(this.criminalid);
			_os_.marshal(this.extinfo, "utf-16");
			_os_.marshal(this.roomid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			reason = _os_.unmarshal_int();
			criminalid = _os_.unmarshal_int();
			extinfo = _os_.unmarshal_String("utf-16");
			roomid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsReport)
			{
				var _o_ = (CsReport)_o1_;
				if (reason != _o_.reason) return false;
				if (criminalid != _o_.criminalid) return false;
				if (!extinfo.Equals(_o_.extinfo)) return false;
				if (roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			__h += reason;
			__h += criminalid;
			__h += extinfo.GetHashCode();
			__h += roomid;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(reason).Append(",");
			__sb.Append(criminalid).Append(",");
			// Only the length of extinfo is printed, after a T, so "abc" appears as T3 and the
			// text itself stays out of the output.
			__sb.Append("T").Append(extinfo.Length).Append(",");
			__sb.Append(roomid).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsReport();
			}
		}
	}
}
