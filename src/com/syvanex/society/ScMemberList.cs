/*
 * Sends one page of a member list: the page number, the total page count, a list of
 * SocietyRoleInfo records and the ranking mode. marshal writes pageindex, totalpage, a compact
 * count, each record and finally ranktype, and unmarshal reads them in the same order. Because
 * ranktype sits after the variable-length list, it can only be read once every record has been
 * consumed. process hands the result to SocietyManager.Response.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310752
	public class ScMemberList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310752;
		// 页数
		public int pageindex;
		// 总页数
		public int totalpage;
		// 成员信息列表
		// LinkedList<SocietyRoleInfo>
		public System.Collections.Generic.LinkedList<SocietyRoleInfo> societylist;
		// 排列方式(1.默认 2职业&级别 3工会贡献)
		public int ranktype;
		
		public ScMemberList()
		{
			this.societylist = new System.Collections.Generic.LinkedList<SocietyRoleInfo>();
		}

		/// <summary>
		/// Stores the given list itself, not a copy. It must be non-null for marshal, _validator_
		/// and GetHashCode.
		/// </summary>
		public ScMemberList(int _pageindex_, int _totalpage_, LinkedList<SocietyRoleInfo> _societylist_, int _ranktype_)
		{
			this.pageindex = _pageindex_;
			this.totalpage = _totalpage_;
			this.societylist = _societylist_;
			this.ranktype = _ranktype_;
		}


		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			SocietyManager.Response(this);
		}

		public override int getType() {
			return 1310752;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			// Returns false at the first record whose own validator fails; an empty page passes.
			foreach (SocietyRoleInfo _v_ in societylist)
				if (!_v_._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(pageindex);
			_os_.marshal(totalpage);
			_os_.compact_uint32(societylist.Count);
			foreach (SocietyRoleInfo _v_ in societylist) {
				_os_.marshal(_v_);
			}
			_os_.marshal(ranktype);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			pageindex = _os_.unmarshal_int();
			totalpage = _os_.unmarshal_int();
			// A count of 0 skips the loop and leaves societylist as it was. Otherwise records are
			// appended after any the list already holds, so a reused instance accumulates pages.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--) {
				SocietyRoleInfo _v_ = new SocietyRoleInfo();
				_v_.unmarshal(_os_);
				societylist.AddLast(_v_);
			}
			ranktype = _os_.unmarshal_int();
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScMemberList) {
				ScMemberList _o_ = (ScMemberList)_o1_;
				if (pageindex != _o_.pageindex) return false;
				if (totalpage != _o_.totalpage) return false;
				if (societylist != _o_.societylist) return false;
				if (ranktype != _o_.ranktype) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += pageindex;
			_h_ += totalpage;
			_h_ += societylist.GetHashCode();
			_h_ += ranktype;
			return _h_;
		}
		
		/// <summary>
		/// With pageindex 1, totalpage 3 and ranktype 2, the output is "(1,3,L,2,)", where L is the
		/// list's own ToString.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(pageindex).Append(",");
			_s_.Append(totalpage).Append(",");
			_s_.Append(societylist).Append(",");
			_s_.Append(ranktype).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScMemberList();}
		}
	}
}
