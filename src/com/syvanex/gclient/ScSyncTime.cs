/*
 * Carries one 64-bit interval value and, on receipt, passes the whole message to
 * ATransmitLadder.Sync. The value is written and read as a long, while hashing and ordering fold
 * it into an int.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScSyncTime : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1442030;

		public long intervaltime;

		public ScSyncTime()
		{
		}

		public ScSyncTime(long _intervaltime_)
		{
			intervaltime = _intervaltime_;
		}

		protected override void process()
		{
			ATransmitLadder.Sync(this);
		}

		public override int getType()
		{
			return 1442030;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.intervaltime);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Read as a long to match the long that marshal writes.
			this.intervaltime = _os_.unmarshal_long();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScSyncTime)
			{
				ScSyncTime scSyncTime = (ScSyncTime)_o1_;
				return this.intervaltime == scSyncTime.intervaltime;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int result = 0;
			// The cast keeps only the low 32 bits, so 1 and 4294967297 both hash to 1.
			result += (int)this.intervaltime;
			return result;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.intervaltime).Append(",").Append(")")
				.ToString();
		}

		public int CompareTo(ScSyncTime _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int num = 0;
			// The long difference is cast to int before its sign is used, e.g. 500 against 200
			// gives 300.
			num = (int)(this.intervaltime - _o_.intervaltime);
			if (num != 0)
			{
				return num;
			}
			return num;
		}

		public new class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSyncTime();
			}
		}
	}
}
