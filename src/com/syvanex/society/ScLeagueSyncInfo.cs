/*
 * Carries a list of league member records as one network message. marshal writes a compact count
 * followed by each member, and unmarshal reads that count and appends the same number of newly
 * built members. process hands the decoded message to MatchManager.Response, and the Factory's
 * default construction supplies the empty list that unmarshal fills.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310795
	public class ScLeagueSyncInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310795;
		// 成员资料列表
		// LinkedList<LeagueMemberInfo>
		public System.Collections.Generic.LinkedList<LeagueMemberInfo> members;
		
		public ScLeagueSyncInfo()
		{
			this.members = new System.Collections.Generic.LinkedList<LeagueMemberInfo>();
		}

		/// <summary>
		/// Keeps the passed list itself, not a copy, so later changes by the caller show up when it
		/// is marshalled. A null list makes marshal, _validator_ and GetHashCode throw.
		/// </summary>
		public ScLeagueSyncInfo(LinkedList<LeagueMemberInfo> _members_)
		{
			this.members = _members_;
		}


		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			MatchManager.Response(this);
		}

		public override int getType() {
			return 1310795;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			foreach (LeagueMemberInfo _v_ in members)
				if (!_v_._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.compact_uint32(members.Count);
			foreach (LeagueMemberInfo _v_ in members) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			// Members are appended after any already present, so unmarshalling into a reused
			// instance adds to its old members instead of replacing them.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--) {
				LeagueMemberInfo _v_ = new LeagueMemberInfo();
				_v_.unmarshal(_os_);
				members.AddLast(_v_);
			}
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueSyncInfo) {
				ScLeagueSyncInfo _o_ = (ScLeagueSyncInfo)_o1_;
				if (members != _o_.members) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += members.GetHashCode();
			return _h_;
		}
		
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(members).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScLeagueSyncInfo();}
		}
	}
}
