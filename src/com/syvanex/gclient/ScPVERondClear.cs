/*
 * Carries a round number and an extra score as two ints and, when processed, passes the whole
 * instance to ClientManager.PVERoundClear. This happens only while Level.Instance exists and is
 * not disposed. The Factory returns a zeroed instance that unmarshal fills, round first and then
 * exscore.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScPVERondClear : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1442007;

		public int round;
		public int exscore;

		public ScPVERondClear()
		{
		}

		public ScPVERondClear(int _round_, int _exscore_)
		{
			round = _round_;
			exscore = _exscore_;
		}

		protected override void process()
		{
            // When no level is present or it has been disposed, the message is dropped and process
            // returns without any other effect.
            if (Level.Instance != null && !Level.Instance.disposed) 
            {
                ClientManager.PVERoundClear(this);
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
			// round is written before exscore, and unmarshal reads them back in that same order.
			_os_.marshal(round);
			_os_.marshal(exscore);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			round = _os_.unmarshal_int();
			exscore = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScPVERondClear)
			{
				ScPVERondClear _o_ = (ScPVERondClear)_o1_;
				if (round != _o_.round) return false;
				if (exscore != _o_.exscore) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the sum of both fields, so round 3 with exscore 40 hashes to 43.
			_h_ += round;
			_h_ += exscore;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(round).Append(",");
			// The trailing comma is kept, so round 3 with exscore 40 prints as (3,40,).
			_sb_.Append(exscore).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScPVERondClear _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// round decides first, and exscore is compared only when the rounds are equal; for
			// example, round 2 against 5 returns -3.
			_c_ = round - _o_.round;
			if (0 != _c_) return _c_;
			_c_ = exscore - _o_.exscore;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScPVERondClear();
			}
		}
	}
}
