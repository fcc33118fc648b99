/*
 * Carries three ints (roleid, times, remaintime) and, when processed, passes the whole instance to
 * ClientManager.Response. Every member that walks the fields visits them in this order, and the
 * Factory supplies a zeroed instance that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScPVEReliveTimes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441977;

		public int roleid;
		public int times;
		public int remaintime;

		public ScPVEReliveTimes()
		{
		}

		public ScPVEReliveTimes(int _roleid_, int _times_, int _remaintime_)
		{
			roleid = _roleid_;
			times = _times_;
			remaintime = _remaintime_;
		}

		protected override void process()
		{
			// The receiver reads the fields from this instance, so nothing is unpacked here.
			ClientManager.Response(this);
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
			// The wire layout is roleid, times, remaintime, and unmarshal reads them in that same
			// order; reordering either side alone would mix up the values.
			_os_.marshal(roleid);
			_os_.marshal(times);
			_os_.marshal(remaintime);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			times = _os_.unmarshal_int();
			remaintime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScPVEReliveTimes)
			{
				ScPVEReliveTimes _o_ = (ScPVEReliveTimes)_o1_;
				if (roleid != _o_.roleid) return false;
				if (times != _o_.times) return false;
				if (remaintime != _o_.remaintime) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash sums all three fields, so 10, 2, 30 hashes to 42.
			_h_ += roleid;
			_h_ += times;
			_h_ += remaintime;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(times).Append(",");
			// Each value is followed by a comma, so 10, 2, 30 prints as (10,2,30,).
			_sb_.Append(remaintime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScPVEReliveTimes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The first nonzero difference decides the order; for example, equal roleid and times
			// 2 against 5 returns -3 without comparing remaintime.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = times - _o_.times;
			if (0 != _c_) return _c_;
			_c_ = remaintime - _o_.remaintime;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScPVEReliveTimes();
			}
		}
	}
}
