/*
 * Carries season figures and a list of league records as a message that process passes to
 * MatchManager.Response. The figures are five ints (seasontotalnum, seasonnum, firstwin,
 * secondwin, finalfighttime), and the records are a linked list of LeagueRecordInfo. marshal
 * writes the five ints in declaration order, then a compact count, then each record. unmarshal
 * reads the same sequence and appends the rebuilt records to the list. Equals, GetHashCode and
 * ToString go through the same fields in the same order.
 */
using System;
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScLeagueFamer : xio.Protocol
	{
		protected override void process()
		{
			MatchManager.Response(this);
		}
		
		public const int PROTOCOL_TYPE = 1310813;

		public int seasontotalnum;
		public int seasonnum;
		public int firstwin;
		public int secondwin;
		public int finalfighttime;
		public System.Collections.Generic.LinkedList<LeagueRecordInfo> teamrecords;

		public ScLeagueFamer()
		{
			// An empty list lets unmarshal append directly. The other constructor stores the
			// caller's list reference as it is.
			teamrecords = new System.Collections.Generic.LinkedList<LeagueRecordInfo>();
		}

		public ScLeagueFamer(int _seasontotalnum_, int _seasonnum_, int _firstwin_, int _secondwin_, int _finalfighttime_, System.Collections.Generic.LinkedList<LeagueRecordInfo> _teamrecords_)
		{
			this.seasontotalnum = _seasontotalnum_;
			this.seasonnum = _seasonnum_;
			this.firstwin = _firstwin_;
			this.secondwin = _secondwin_;
			this.finalfighttime = _finalfighttime_;
			this.teamrecords = _teamrecords_;
		}

		public override int getType()
		{
			return 1310813;
		}

		public bool _validator_()
		{
			// Only the records are checked, each by its own validator. The five ints are accepted
			// as they are.
			foreach (var _v_ in this.teamrecords)
			{
				if (!_v_._validator_()) return false;
			}
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.seasontotalnum);
			_os_.marshal(this.seasonnum);
			_os_.marshal(this.firstwin);
			_os_.marshal(this.secondwin);
			_os_.marshal(this.finalfighttime);
			// The count sits after the five ints and before the records, and unmarshal depends on
			// that exact position.
			_os_.compact_uint32(this.teamrecords.Count);
			foreach (var _v_ in this.teamrecords)
			{
				_os_.marshal((com.syvanex.io.Marshal)_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.seasontotalnum = _os_.unmarshal_int();
			this.seasonnum = _os_.unmarshal_int();
			this.firstwin = _os_.unmarshal_int();
			this.secondwin = _os_.unmarshal_int();
			this.finalfighttime = _os_.unmarshal_int();
			// A count of 2 runs the loop twice. Each pass creates a record, lets it read itself
			// from the stream, then adds it at the end.
			for (int i = _os_.uncompact_uint32(); i > 0; --i)
			{
				var _v_ = new LeagueRecordInfo();
				_v_.unmarshal(_os_);
				this.teamrecords.AddLast(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScLeagueFamer)
			{
				var _o_ = (ScLeagueFamer)_o1_;
				if (this.seasontotalnum != _o_.seasontotalnum)
				{
					return false;
				}
				if (this.seasonnum != _o_.seasonnum)
				{
					return false;
				}
				if (this.firstwin != _o_.firstwin)
				{
					return false;
				}
				if (this.secondwin != _o_.secondwin)
				{
					return false;
				}
				if (this.finalfighttime != _o_.finalfighttime)
				{
					return false;
				}
				// Compares list references, since LinkedList<T> does not override Equals. Two
				// messages with equal records in separate lists compare unequal.
				if (!this.teamrecords.Equals((_o_.teamrecords)))
				{
					return false;
				}
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// Adds all five ints and then the list's hash. With seasontotalnum 10, seasonnum 3 and
			// the other ints 0, the int part comes to 13.
			int _h_ = 0;
			_h_ += this.seasontotalnum;
			_h_ += this.seasonnum;
			_h_ += this.firstwin;
			_h_ += this.secondwin;
			_h_ += this.finalfighttime;
			_h_ += this.teamrecords.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.seasontotalnum).Append(",");
			_sb_.Append(this.seasonnum).Append(",");
			_sb_.Append(this.firstwin).Append(",");
			_sb_.Append(this.secondwin).Append(",");
			_sb_.Append(this.finalfighttime).Append(",");
			_sb_.Append(this.teamrecords).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScLeagueFamer();
			}
		}
	}
}
