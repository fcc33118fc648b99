/*
 * Carries one page of ranked EndlessRoleInfo entries together with its page number and page count.
 * The write and read order is the same on both sides: page, totalpage, the role count, then each
 * role. A decoded message is passed to SocietyManager.Response by process.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScEndlessRoleRank : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310769;

		public int page;
		public int totalpage;
		public LinkedList<EndlessRoleInfo> roles;

		/// <summary>
		/// The empty list exists so that unmarshal, which only appends, has a target.
		/// </summary>
		public ScEndlessRoleRank() {
			roles = new LinkedList<EndlessRoleInfo>();
		}

		/// <summary>
		/// Keeps a reference to the given list instead of copying it, so the caller and this
		/// message share it.
		/// </summary>
		public ScEndlessRoleRank(int _page_, int _totalpage_, LinkedList<EndlessRoleInfo> _roles_) {
			page = _page_;
			totalpage = _totalpage_;
			roles = _roles_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		/// <summary>
		/// An empty roles list passes, and the first role that fails its own check makes the whole
		/// message fail.
		/// </summary>
		public bool _validator_() {
			foreach (EndlessRoleInfo _v_ in roles) {
				if (!_v_._validator_()) return false;
			}

			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(page);
			_os_.marshal(totalpage);
			_os_.compact_uint32(roles.Count);
			foreach (EndlessRoleInfo _v_ in roles) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			page = _os_.unmarshal_int();
			totalpage = _os_.unmarshal_int();
			// A count of zero leaves roles untouched. Each decoded role is appended after any
			// roles already present, so a reused instance would mix old and new entries.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) {
				EndlessRoleInfo _v_ = new EndlessRoleInfo();
				_v_.unmarshal(_os_);
				roles.AddLast(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScEndlessRoleRank) {
				ScEndlessRoleRank _o_ = (ScEndlessRoleRank)_o1_;
				if (page != _o_.page) return false;
				if (totalpage != _o_.totalpage) return false;
				if (!roles.Equals(_o_.roles)) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			// The hash sums page, totalpage and the list's hash; page 2 with totalpage 5
			// contributes 7 before the list term, and the sum wraps on overflow in the default
			// unchecked context.
			_h_ += page;
			_h_ += totalpage;
			_h_ += roles.GetHashCode();
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(page).Append(",");
			_sb_.Append(totalpage).Append(",");
			_sb_.Append(roles).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScEndlessRoleRank(); }
		}
	}
}
