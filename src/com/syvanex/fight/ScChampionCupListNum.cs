/*
 * Carries a single int, rolenum, which marshal and unmarshal write and read as one field; process
 * passes the message to CoffeeSportMgr.Response.
 */
using System;

namespace com.syvanex.fight {
	public class ScChampionCupListNum : xio.Protocol {
		public const int PROTOCOL_TYPE = 1245294;


		public int rolenum;

		public ScChampionCupListNum() {
		}

		public ScChampionCupListNum(int _rolenum_) {
			rolenum = _rolenum_;
		}

		protected override void process() {
			CoffeeSportMgr.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// There are no nested fields to check, so every instance passes.
		/// </summary>
		public bool _validator_() {
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(this.rolenum);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			this.rolenum = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScChampionCupListNum) {
				ScChampionCupListNum _o_ = (ScChampionCupListNum)_o1_;
				if (rolenum != _o_.rolenum) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += rolenum;
			return _h_;
		}

		/// <summary>
		/// For rolenum 5 the result is "(5,)", keeping the trailing comma.
		/// </summary>
		public override System.String ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(rolenum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the difference of rolenum. For example, 7 against 4 returns 3, 4 against 7
		/// returns -3, and equal values return 0.
		/// </summary>
		public int CompareTo(ScChampionCupListNum _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = rolenum - _o_.rolenum;
			if (0 != _c_) return _c_;
			return _c_;
		}

		/// <summary>
		/// Creates the zeroed instance that unmarshal then fills.
		/// </summary>
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {}
			public xio.Protocol Create() { return new ScChampionCupListNum(); }
		}
	}
}
