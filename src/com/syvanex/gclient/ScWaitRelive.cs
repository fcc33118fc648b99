/*
 * Carries a wait time as one int and, on receipt, passes it to ClientManager.WaitRelive, but only
 * while a level exists and has not been disposed. Equality, hashing and ordering use waittime
 * alone.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScWaitRelive : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1441920;

		public int waittime;

		public ScWaitRelive()
		{
		}

		public ScWaitRelive(int _waittime_)
		{
			waittime = _waittime_;
		}

		protected override void process()
		{
			// Checks Level.Instance for null before reading disposed. If no level is loaded, or
			// the level is disposed, the message is dropped without effect.
			if (Level.Instance != null && !Level.Instance.disposed)
			{
				ClientManager.WaitRelive(this.waittime);
			}
		}

		public override int getType()
		{
			return 1441920;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.waittime);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.waittime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScWaitRelive)
			{
				ScWaitRelive scWaitRelive = (ScWaitRelive)_o1_;
				return this.waittime == scWaitRelive.waittime;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int result = 0;
			// The hash is the wait time itself.
			result += this.waittime;
			return result;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.waittime).Append(",").Append(")")
				.ToString();
		}

		public int CompareTo(ScWaitRelive _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int num = 0;
			// For example, waittime 5 against 8 gives -3.
			num = this.waittime - _o_.waittime;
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
				return new ScWaitRelive();
			}
		}
	}
}
