/*
 * Describes one league team as a network message: nine int-valued fields, with a nested
 * LeagueTeamDetail second among them, then a set of role values and a list of member records.
 * marshal writes these in a fixed order: the scalars and detail, then the count-prefixed role set,
 * then the count-prefixed member list. unmarshal must read them back in exactly that order, or
 * every later field is misread. process passes the decoded message to MatchManager.Response.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310811
	public class ScLeagueTeamDetail : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310811;
		// 入场
		public const int INLIST32 = 1;
		// 待上场
		public const int INLIST100NOBACK = 2;
		// 排队中
		public const int INLIST100BACK = 3;
		// 比赛中
		public const int TEAM_INMATCH = 4;
		// 淘汰
		public const int TEAM_OUT = 5;
		// 晋级
		public const int TEAM_BACK = 6;
		// 联盟ID
		public int id;
		// 战队资料
		public LeagueTeamDetail detail;
		// 战队积分
		public int point;
		// 战队成立时间（秒）
		public int createtime;
		// 战队容量
		public int capacity;
		// 剩余战斗次数
		public int leftfightnum;
		// 是否已报名(0)
		public int issign;
		// 战队状态
		public int knockoutstatus;
		// 战队状态
		public int teamstatus;
		// 参赛职业
		// HashSet<int>
		public System.Collections.Generic.HashSet<int> checkinroles;
		// 成员资料列表('checkinlistsize'已不使用）
		// LinkedList<LeagueMemberInfo>
		public System.Collections.Generic.LinkedList<LeagueMemberInfo> members;
		
		/// <summary>
		/// Builds detail and both collections so that unmarshal can fill them in place; the Factory
		/// returns an instance made this way.
		/// </summary>
		public ScLeagueTeamDetail()
		{
			this.detail = new LeagueTeamDetail();
			this.checkinroles = new System.Collections.Generic.HashSet<int>();
			this.members = new System.Collections.Generic.LinkedList<LeagueMemberInfo>();
		}

		/// <summary>
		/// Every argument is stored by reference. detail, checkinroles and members must be
		/// non-null, because marshal and GetHashCode dereference all three and _validator_
		/// dereferences detail and members.
		/// </summary>
		public ScLeagueTeamDetail(int _id_, LeagueTeamDetail _detail_, int _point_, int _createtime_, int _capacity_, int _leftfightnum_, int _issign_, int _knockoutstatus_, int _teamstatus_, HashSet<int> _checkinroles_, LinkedList<LeagueMemberInfo> _members_)
		{
			this.id = _id_;
			this.detail = _detail_;
			this.point = _point_;
			this.createtime = _createtime_;
			this.capacity = _capacity_;
			this.leftfightnum = _leftfightnum_;
			this.issign = _issign_;
			this.knockoutstatus = _knockoutstatus_;
			this.teamstatus = _teamstatus_;
			this.checkinroles = _checkinroles_;
			this.members = _members_;
		}


		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			MatchManager.Response(this);
		}

		public override int getType() {
			return 1310811;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			// Validation stops at the first failing part. detail is checked before any member, and
			// checkinroles is not checked.
			if (!detail._validator_()) return false;
			foreach (LeagueMemberInfo _v_ in members)
				if (!_v_._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(detail);
			_os_.marshal(point);
			_os_.marshal(createtime);
			_os_.marshal(capacity);
			_os_.marshal(leftfightnum);
			_os_.marshal(issign);
			_os_.marshal(knockoutstatus);
			_os_.marshal(teamstatus);
			// HashSet enumeration order is unspecified, so the role values may go onto the wire in
			// any order. The count comes first so the reader knows how many ints follow.
			_os_.compact_uint32(checkinroles.Count);
			foreach (int _v_ in checkinroles) {
				_os_.marshal(_v_);
			}
			_os_.compact_uint32(members.Count);
			foreach (LeagueMemberInfo _v_ in members) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			detail.unmarshal(_os_);
			point = _os_.unmarshal_int();
			createtime = _os_.unmarshal_int();
			capacity = _os_.unmarshal_int();
			leftfightnum = _os_.unmarshal_int();
			issign = _os_.unmarshal_int();
			knockoutstatus = _os_.unmarshal_int();
			teamstatus = _os_.unmarshal_int();
			// HashSet.Add ignores repeats, so a stream with count 3 and roles 3, 3, 5 leaves a
			// two-element set. Like members below, the values join whatever the collection already
			// held.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
				int _v_ = _os_.unmarshal_int();
				checkinroles.Add(_v_);
			}
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
				LeagueMemberInfo _v_ = new LeagueMemberInfo();
				_v_.unmarshal(_os_);
				members.AddLast(_v_);
			}
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueTeamDetail) {
				ScLeagueTeamDetail _o_ = (ScLeagueTeamDetail)_o1_;
				if (id != _o_.id) return false;
				if (!detail.Equals(_o_.detail)) return false;
				if (point != _o_.point) return false;
				if (createtime != _o_.createtime) return false;
				if (capacity != _o_.capacity) return false;
				if (leftfightnum != _o_.leftfightnum) return false;
				if (issign != _o_.issign) return false;
				if (knockoutstatus != _o_.knockoutstatus) return false;
				if (teamstatus != _o_.teamstatus) return false;
				if (checkinroles != _o_.checkinroles) return false;
				if (members != _o_.members) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash is a plain sum. Swapping id 1 and point 2 therefore gives the same hash, and
		/// the additions wrap on overflow in the default unchecked context.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += id;
			_h_ += detail.GetHashCode();
			_h_ += point;
			_h_ += createtime;
			_h_ += capacity;
			_h_ += leftfightnum;
			_h_ += issign;
			_h_ += knockoutstatus;
			_h_ += teamstatus;
			_h_ += checkinroles.GetHashCode();
			_h_ += members.GetHashCode();
			return _h_;
		}
		
		/// <summary>
		/// Writes the fields in marshal order, separated by commas, with a trailing comma before
		/// ")". The two collections render through their own ToString, which for these .NET
		/// collection types is the type name rather than the contents.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(id).Append(",");
			_s_.Append(detail).Append(",");
			_s_.Append(point).Append(",");
			_s_.Append(createtime).Append(",");
			_s_.Append(capacity).Append(",");
			_s_.Append(leftfightnum).Append(",");
			_s_.Append(issign).Append(",");
			_s_.Append(knockoutstatus).Append(",");
			_s_.Append(teamstatus).Append(",");
			_s_.Append(checkinroles).Append(",");
			_s_.Append(members).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScLeagueTeamDetail();}
		}
	}
}
