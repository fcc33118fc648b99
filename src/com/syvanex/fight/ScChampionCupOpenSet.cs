/*
 * Carries a single int, setid, which marshal and unmarshal write and read as one field; process
 * passes the message to CoffeeSportMgr.Response.
 */
using System;

namespace com.syvanex.fight {
	public class ScChampionCupOpenSet : xio.Protocol {
		public const int PROTOCOL_TYPE = 1245304;


		public int setid;

		public ScChampionCupOpenSet() {
		}

		public ScChampionCupOpenSet(int _setid_) {
			setid = _setid_;
		}

		protected override void process() {
			CoffeeSportMgr.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// There is nothing nested to check, so every instance passes.
		/// </summary>
		public bool _validator_() {
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(this.setid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			this.setid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScChampionCupOpenSet) {
				ScChampionCupOpenSet _o_ = (ScChampionCupOpenSet)_o1_;
				if (setid != _o_.setid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += setid;
			return _h_;
		}

		/// <summary>
		/// For setid 12 the result is "(12,)", including the trailing comma.
		/// </summary>
		public override System.String ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(setid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the difference of setid. For example, 9 against 3 returns 6, and identical or
		/// equal values return 0.
		/// </summary>
		public int CompareTo(ScChampionCupOpenSet _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = setid - _o_.setid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory {
			public Factory() {}
			/// <summary>
			/// Returns an instance with setid 0, ready for unmarshal.
			/// </summary>
			public xio.Protocol Create() { return new ScChampionCupOpenSet(); }
		}
	}
}
