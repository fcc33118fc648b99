/*
 * Holds five ints describing a kill and, when processed, forwards them unchanged to
 * ClientManager.MyKill. marshal, unmarshal, Equals, GetHashCode, ToString and CompareTo all walk
 * the fields in one fixed order: killtype, combokill, score, comboscore, killedid. The Factory
 * returns a blank instance for unmarshal to fill.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScMyKill : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441921;

		public int killtype;
		public int combokill;
		public int score;
		public int comboscore;
		public int killedid;

		public ScMyKill()
		{
		}

		public ScMyKill(int _killtype_, int _combokill_, int _score_, int _comboscore_, int _killedid_)
		{
			killtype = _killtype_;
			combokill = _combokill_;
			score = _score_;
			comboscore = _comboscore_;
			killedid = _killedid_;
		}

		protected override void process()
		{
			// The argument order here matches the field order, so the receiver gets killtype first
			// and killedid last.
			ClientManager.MyKill(killtype, combokill, score, comboscore, killedid);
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
			// This write order is the wire layout; unmarshal reads the same five ints in the same
			// sequence, and swapping any two lines on one side only would assign values to the
			// wrong fields.
			_os_.marshal(killtype);
			_os_.marshal(combokill);
			_os_.marshal(score);
			_os_.marshal(comboscore);
			_os_.marshal(killedid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			killtype = _os_.unmarshal_int();
			combokill = _os_.unmarshal_int();
			score = _os_.unmarshal_int();
			comboscore = _os_.unmarshal_int();
			killedid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScMyKill)
			{
				ScMyKill _o_ = (ScMyKill)_o1_;
				if (killtype != _o_.killtype) return false;
				if (combokill != _o_.combokill) return false;
				if (score != _o_.score) return false;
				if (comboscore != _o_.comboscore) return false;
				if (killedid != _o_.killedid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the plain sum of all five fields, so 1, 2, 3, 4, 5 hashes to 15;
			// different field sets can therefore share a hash, while Equals still tells them
			// apart.
			_h_ += killtype;
			_h_ += combokill;
			_h_ += score;
			_h_ += comboscore;
			_h_ += killedid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(killtype).Append(",");
			_sb_.Append(combokill).Append(",");
			_sb_.Append(score).Append(",");
			_sb_.Append(comboscore).Append(",");
			_sb_.Append(killedid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScMyKill _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Fields are compared in declaration order and the first nonzero difference wins. For
			// example, killtype 2 against 2 gives 0, then combokill 1 against 4 gives -3, which is
			// returned without looking at score.
			_c_ = killtype - _o_.killtype;
			if (0 != _c_) return _c_;
			_c_ = combokill - _o_.combokill;
			if (0 != _c_) return _c_;
			_c_ = score - _o_.score;
			if (0 != _c_) return _c_;
			_c_ = comboscore - _o_.comboscore;
			if (0 != _c_) return _c_;
			_c_ = killedid - _o_.killedid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScMyKill();
			}
		}
	}
}
