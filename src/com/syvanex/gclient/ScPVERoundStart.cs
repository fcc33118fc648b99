/*
 * Carries three ints (curr, round, remaintime) and, when processed, forwards the whole instance to
 * ClientManager.PVERoundStart. This happens only while Level.Instance exists and is not disposed.
 * Serialization, equality, hashing, printing and comparison all visit the fields in declaration
 * order, and the Factory supplies a zeroed instance that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScPVERoundStart : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441976;

		public int curr;
		public int round;
		public int remaintime;

		public ScPVERoundStart()
		{
		}

		public ScPVERoundStart(int _curr_, int _round_, int _remaintime_)
		{
			curr = _curr_;
			round = _round_;
			remaintime = _remaintime_;
		}

		protected override void process()
		{
            // Both checks are needed before handing the message on: a missing or disposed level
            // makes process return without doing anything.
            if (Level.Instance != null && !Level.Instance.disposed) {
                ClientManager.PVERoundStart(this);
            }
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
			// The wire order is curr, round, remaintime, and unmarshal reads the same three ints
			// in the same sequence.
			_os_.marshal(curr);
			_os_.marshal(round);
			_os_.marshal(remaintime);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			curr = _os_.unmarshal_int();
			round = _os_.unmarshal_int();
			remaintime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScPVERoundStart)
			{
				ScPVERoundStart _o_ = (ScPVERoundStart)_o1_;
				if (curr != _o_.curr) return false;
				if (round != _o_.round) return false;
				if (remaintime != _o_.remaintime) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the plain sum, so 1, 3, 60 hashes to 64; Equals still compares each
			// field separately.
			_h_ += curr;
			_h_ += round;
			_h_ += remaintime;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(curr).Append(",");
			_sb_.Append(round).Append(",");
			// Each field is followed by a comma, so 1, 3, 60 prints as (1,3,60,).
			_sb_.Append(remaintime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScPVERoundStart _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// curr is compared first, then round, then remaintime, and the first nonzero
			// difference is returned; for example, curr 2 against 2 with round 1 against 3 gives
			// -2.
			_c_ = curr - _o_.curr;
			if (0 != _c_) return _c_;
			_c_ = round - _o_.round;
			if (0 != _c_) return _c_;
			_c_ = remaintime - _o_.remaintime;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScPVERoundStart();
			}
		}
	}
}
