/*
 * Carries a list of FightPoint entries, a freetimes count and a set of ints as message type
 * 1245234. Each collection goes on the wire as a compact count followed by its elements. unmarshal
 * rebuilds the fields in marshal's order: points, freetimes, then viplottery. process is empty
 * here, so this class does not pass the decoded message to any manager. _validator_ delegates to
 * each FightPoint's own check.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;
using System.Collections.Generic;

namespace com.syvanex.fight
{
	/// <summary>
	/// 服务器告诉客户端，玩家每日幸运积分信息
	/// </summary>
	public class ScLotteryInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245234;

		public LinkedList<FightPoint> points;
		
		public int freetimes;
		
		public HashSet<int> viplottery;
		
        public ScLotteryInfo()
		{
			points = new LinkedList<FightPoint>();
			viplottery = new HashSet<int>();
		}
		
        public ScLotteryInfo(LinkedList<FightPoint> _points_, int _freetimes_, HashSet<int> _viplottery_)
		{
			points = _points_;
			freetimes = _freetimes_;
			viplottery = _viplottery_;
		}
		
		override protected void process()
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE; 
		}

		public bool _validator_()
		{
			// Stops at the first FightPoint whose own _validator_ fails; an empty list passes.
			foreach (FightPoint _v_ in points)
				if (!_v_._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.compact_uint32(points.Count);
			foreach (FightPoint _v_ in points)
				_os_.marshal(_v_);
			_os_.marshal(freetimes);
			_os_.compact_uint32(viplottery.Count);
			foreach (int _v_ in viplottery)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Elements are appended to the existing list, so decoding relies on the empty list
			// that the default constructor creates. A count of 0 leaves the list empty.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
			{
				FightPoint _v_ = new FightPoint();
				_v_.unmarshal(_os_);
				points.AddLast(_v_);
			}
			freetimes = _os_.unmarshal_int();
			// HashSet.Add ignores a repeated value, so a stream listing 3 ints with one repeat
			// yields a set of 2.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
			{
				int _v;
				_v = _os_.unmarshal_int();
				viplottery.Add(_v);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLotteryInfo) {
				ScLotteryInfo _o_ = (ScLotteryInfo)_o1_;
				if (!points.Equals(_o_.points)) return false;
				if (freetimes != _o_.freetimes) return false;
				if (!viplottery.Equals(_o_.viplottery)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += points.GetHashCode();
			_h_ += freetimes;
			_h_ += viplottery.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(points).Append(",");
			_sb_.Append(freetimes).Append(",");
			_sb_.Append(viplottery).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	
		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScLotteryInfo();
			}
		}
	}
}
