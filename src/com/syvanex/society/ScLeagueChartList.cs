/*
 * Carries one page of league chart entries as a message that process passes to
 * MatchManager.Response. The page holds a page index, a total page count and a linked list of
 * LeagueChartSimpleInfo. On the wire the two ints come first, then a compact count of entries,
 * then each entry in list order. unmarshal reads the same layout and rebuilds the list one entry
 * at a time.
 */
using System;
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScLeagueChartList : xio.Protocol
	{
		protected override void process()
		{
			MatchManager.Response(this);
		}
		
		public const int PROTOCOL_TYPE = 1310818;

		public int pageindex;
		public int totalpage;
		public System.Collections.Generic.LinkedList<LeagueChartSimpleInfo> leagueteams;

		public ScLeagueChartList()
		{
			// Starts empty so unmarshal can append to it and _validator_ can iterate it.
			leagueteams = new System.Collections.Generic.LinkedList<LeagueChartSimpleInfo>();
		}

		public ScLeagueChartList(int _pageindex_, int _totalpage_, System.Collections.Generic.LinkedList<LeagueChartSimpleInfo> _leagueteams_)
		{
			this.pageindex = _pageindex_;
			this.totalpage = _totalpage_;
			this.leagueteams = _leagueteams_;
		}

		public override int getType()
		{
			return 1310818;
		}

		public bool _validator_()
		{
			// Stops at the first entry that fails its own check. An empty list counts as valid.
			foreach (var _v_ in this.leagueteams)
			{
				if (!_v_._validator_()) return false;
			}
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.pageindex);
			_os_.marshal(this.totalpage);
			// The count goes before the entries so the reader knows how many to decode: three
			// entries write 3 and then three records.
			_os_.compact_uint32(this.leagueteams.Count);
			foreach (var _v_ in this.leagueteams)
			{
				_os_.marshal((com.syvanex.io.Marshal)_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.pageindex = _os_.unmarshal_int();
			this.totalpage = _os_.unmarshal_int();
			// Counts down from the decoded length, so a count of 0 reads nothing. Entries are
			// appended after any already in the list, so a reused instance keeps its old ones.
			for (int i = _os_.uncompact_uint32(); i > 0; --i)
			{
				var _v_ = new LeagueChartSimpleInfo();
				_v_.unmarshal(_os_);
				this.leagueteams.AddLast(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScLeagueChartList)
			{
				var _o_ = (ScLeagueChartList)_o1_;
				if (this.pageindex != _o_.pageindex)
				{
					return false;
				}
				if (this.totalpage != _o_.totalpage)
				{
					return false;
				}
				// LinkedList<T> keeps object's reference equality, so this compares list
				// instances, not their entries.
				if (!this.leagueteams.Equals((_o_.leagueteams)))
				{
					return false;
				}
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.pageindex;
			_h_ += this.totalpage;
			// The list's hash is likewise tied to the instance, not to its contents.
			_h_ += this.leagueteams.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.pageindex).Append(",");
			_sb_.Append(this.totalpage).Append(",");
			// StringBuilder uses the list's ToString, which for LinkedList<T> yields the type name
			// rather than the entries.
			_sb_.Append(this.leagueteams).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScLeagueChartList();
			}
		}
	}
}
