/*
 * Carries a result code and a cup type as two ints, written and read in that order. process passes
 * the message to CoffeeSportMgr.Response.
 */
using System;

namespace com.syvanex.fight {
	public class ScChampionCupQuit : xio.Protocol {
		public const int PROTOCOL_TYPE = 1245293;

		/// <summary>
		/// Named values for res: 0 and two negative codes. The field is a plain int and is not
		/// checked against them here.
		/// </summary>
		public const int SUCCESS = 0;
		public const int NOIN = -1;
		public const int INSOLOFIGHT = -2;

		public int res;
		public int cuptype;

		public ScChampionCupQuit() {
		}

		public ScChampionCupQuit(int _res_, int _cuptype_) {
			res = _res_;
			cuptype = _cuptype_;
		}

		protected override void process() {
			CoffeeSportMgr.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			// res goes first and cuptype second, and unmarshal must mirror this order.
			_os_.marshal(this.res);
			_os_.marshal(this.cuptype);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			this.res = _os_.unmarshal_int();
			this.cuptype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScChampionCupQuit) {
				ScChampionCupQuit _o_ = (ScChampionCupQuit)_o1_;
				if (res != _o_.res) return false;
				if (cuptype != _o_.cuptype) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += res;
			_h_ += cuptype;
			return _h_;
		}

		/// <summary>
		/// For res -1 and cuptype 2 the result is "(-1,2,)".
		/// </summary>
		public override System.String ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(res).Append(",");
			_sb_.Append(cuptype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares res first and looks at cuptype only on a tie. For example, res 0 against -2
		/// returns 2. For res 0 on both sides with cuptype 1 against 3, the result is -2.
		/// </summary>
		public int CompareTo(ScChampionCupQuit _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = res - _o_.res;
			if (0 != _c_) return _c_;
			_c_ = cuptype - _o_.cuptype;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory {
			public Factory() {}
			/// <summary>
			/// Builds the zeroed instance that unmarshal fills.
			/// </summary>
			public xio.Protocol Create() { return new ScChampionCupQuit(); }
		}
	}
}
