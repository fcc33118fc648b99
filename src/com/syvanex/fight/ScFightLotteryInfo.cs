/*
 * Holds a linked list of FightPoint entries and an int freetimes as one message. marshal writes
 * the list count, each point through its own marshaling, and then freetimes. unmarshal reads in
 * the same order and builds a new FightPoint for each entry. process is empty, so receiving this
 * message runs no handler here.
 */
using System;
using System.Collections.Generic;
using com.syvanex.friend;
using com.syvanex.io;

namespace com.syvanex.fight
{
	public class ScFightLotteryInfo:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245237;
		public LinkedList<FightPoint> points;
		public int freetimes;

		public ScFightLotteryInfo(){
			points=new LinkedList<FightPoint>();
		}

		public ScFightLotteryInfo(LinkedList<FightPoint> _points_, int _freetimes_)
		{
			points = _points_;
			freetimes = _freetimes_;
		}

		protected override void process() {
		}

		public override int getType() {
			return 1245237;
		}

		public bool _validator_() {			
			// The message is valid only if every point passes its own validator; an empty list is
			// valid.
			foreach (FightPoint _v_ in points) if (!_v_._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.compact_uint32(points.Count);
            foreach (FightPoint _v_ in points) { _os_.marshal(_v_); }
			_os_.marshal(freetimes);
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			// Appends to points rather than replacing the list, so a fresh instance starts from
			// the empty list the default constructor makes. freetimes is read only after all
			// points.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) { FightPoint _v_ = new FightPoint(); _v_.unmarshal(_os_); points.AddLast(_v_); };
			freetimes = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScFightLotteryInfo) {
            	ScFightLotteryInfo _o_ = (ScFightLotteryInfo)_o1_;
				if (!points.Equals(_o_.points)) return false;
				if (freetimes != _o_.freetimes) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += points.GetHashCode();
			_h_ += freetimes;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(points).Append(",");
			_sb_.Append(freetimes).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScFightLotteryInfo(); }
		}
	}
}
