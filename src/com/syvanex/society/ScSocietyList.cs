/*
 * Carries one page of a society list: a page index, a total page count and a linked list of
 * SocietyBriefInfo entries. marshal writes the two ints, then the entry count and each entry.
 * unmarshal reads the same layout and appends one newly decoded SocietyBriefInfo per counted entry
 * to the list the default constructor made. The decoded page is passed to SocietyManager.Response.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
using com.syvanex;
using xio;
using System.Text;
namespace com.syvanex.society
{
	/*
	pageindex:页码
	totalpage:总页数
	societylist:帮派列表
	*/
	public class ScSocietyList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310742;
		public   int pageindex;
		public int totalpage;
		public System.Collections.Generic.LinkedList<com.syvanex.society.SocietyBriefInfo> societylist;

		public ScSocietyList()
		{
			// Created up front because unmarshal appends to this list rather than replacing it.
			societylist = new System.Collections.Generic.LinkedList<com.syvanex.society.SocietyBriefInfo>();
		}

		public ScSocietyList(int _pageindex_, int _totalpage_, System.Collections.Generic.LinkedList<com.syvanex.society.SocietyBriefInfo> _societylist_)
		{
			this.pageindex = _pageindex_;
			this.totalpage = _totalpage_;
			this.societylist = _societylist_;
		}

		protected override void process()
        {
			// protocol handle
			SocietyManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// Each entry must pass its own check, and the first failure ends the loop. A page with
			// no entries is valid.
			foreach (com.syvanex.society.SocietyBriefInfo _v_ in societylist)
				if (!_v_._validator_()) return false;
			return true;
		}


		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.pageindex);
			_os_.marshal(this.totalpage);
			// Count first, then the entries, matching the loop in unmarshal.
			_os_.compact_uint32(societylist.Count);
			foreach (com.syvanex.society.SocietyBriefInfo _v_ in societylist)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.pageindex = _os_.unmarshal_int();
			this.totalpage = _os_.unmarshal_int();
			{
				int size = _os_.uncompact_uint32();
				// A decoded size of 0 or less reads nothing; otherwise exactly that many entries
				// are read and appended.
				for (; 0<size; --size)
				{
					com.syvanex.society.SocietyBriefInfo _v_ = new com.syvanex.society.SocietyBriefInfo();
					_v_.unmarshal(_os_);
					societylist.AddLast(_v_);
				}
			}
			return _os_;
		}

		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSocietyList)
			{
				ScSocietyList _o_ = (ScSocietyList)_o1_;
				if (this.pageindex != _o_.pageindex) return false;
				if (this.totalpage != _o_.totalpage) return false;
				// Compares entries pairwise in list order using their own Equals, so the same
				// societies in a different order are not equal.
				if (!System.Linq.Enumerable.SequenceEqual(this.societylist, _o_.societylist)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += this.pageindex;
			__h__ += this.totalpage;
			// Adds up the element hashes. That total does not depend on order, so lists that
			// SequenceEqual accepts always get the same hash.
			foreach (com.syvanex.society.SocietyBriefInfo _v_ in this.societylist)
				__h__ += _v_.GetHashCode();
			return __h__;
		}
		                
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(pageindex).Append(",");
			__sb__.Append(totalpage).Append(",");
			// The list is appended through its own ToString, not element by element.
			__sb__.Append(societylist).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScSocietyList();
			}
		}
	}
}
