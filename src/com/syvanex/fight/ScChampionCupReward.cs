/*
 * Carries six int reward figures, a gem triple and a gold triple. marshal and unmarshal move them
 * in declaration order, and process passes the message to CoffeeSportMgr.Response.
 */
using System;

namespace com.syvanex.fight {
	public class ScChampionCupReward : xio.Protocol {
		public const int PROTOCOL_TYPE = 1245298;


		/// <summary>
		/// The three gem fields come before the three gold fields, both here and on the wire.
		/// </summary>
		public int curgem;
		public int sumgem;
		public int championallgem;
		public int curgold;
		public int sumgold;
		public int championallgold;

		public ScChampionCupReward() {
		}

		public ScChampionCupReward(int _curgem_, int _sumgem_, int _championallgem_, int _curgold_, int _sumgold_, int _championallgold_) {
			curgem = _curgem_;
			sumgem = _sumgem_;
			championallgem = _championallgem_;
			curgold = _curgold_;
			sumgold = _sumgold_;
			championallgold = _championallgold_;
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
			// This is the wire order: curgem, sumgem, championallgem, curgold, sumgold,
			// championallgold. Changing it on one side misreads every later value.
			_os_.marshal(this.curgem);
			_os_.marshal(this.sumgem);
			_os_.marshal(this.championallgem);
			_os_.marshal(this.curgold);
			_os_.marshal(this.sumgold);
			_os_.marshal(this.championallgold);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			this.curgem = _os_.unmarshal_int();
			this.sumgem = _os_.unmarshal_int();
			this.championallgem = _os_.unmarshal_int();
			this.curgold = _os_.unmarshal_int();
			this.sumgold = _os_.unmarshal_int();
			this.championallgold = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScChampionCupReward) {
				ScChampionCupReward _o_ = (ScChampionCupReward)_o1_;
				if (curgem != _o_.curgem) return false;
				if (sumgem != _o_.sumgem) return false;
				if (championallgem != _o_.championallgem) return false;
				if (curgold != _o_.curgold) return false;
				if (sumgold != _o_.sumgold) return false;
				if (championallgold != _o_.championallgold) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash adds all six fields, so two messages whose values are the same numbers in
		/// different positions hash alike. For example, curgem 5 with sumgem 0 and curgem 0 with
		/// sumgem 5 both add 5.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += curgem;
			_h_ += sumgem;
			_h_ += championallgem;
			_h_ += curgold;
			_h_ += sumgold;
			_h_ += championallgold;
			return _h_;
		}

		/// <summary>
		/// With all six fields set to 1, the result is "(1,1,1,1,1,1,)".
		/// </summary>
		public override System.String ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(curgem).Append(",");
			_sb_.Append(sumgem).Append(",");
			_sb_.Append(championallgem).Append(",");
			_sb_.Append(curgold).Append(",");
			_sb_.Append(sumgold).Append(",");
			_sb_.Append(championallgold).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares the fields in declaration order and returns the first non-zero difference. For
		/// example, equal curgem with sumgem 10 against 4 returns 6, and the gold fields are never
		/// reached. All fields equal returns 0.
		/// </summary>
		public int CompareTo(ScChampionCupReward _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = curgem - _o_.curgem;
			if (0 != _c_) return _c_;
			_c_ = sumgem - _o_.sumgem;
			if (0 != _c_) return _c_;
			_c_ = championallgem - _o_.championallgem;
			if (0 != _c_) return _c_;
			_c_ = curgold - _o_.curgold;
			if (0 != _c_) return _c_;
			_c_ = sumgold - _o_.sumgold;
			if (0 != _c_) return _c_;
			_c_ = championallgold - _o_.championallgold;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory {
			public Factory() {}
			/// <summary>
			/// Returns an all-zero instance for unmarshal to fill.
			/// </summary>
			public xio.Protocol Create() { return new ScChampionCupReward(); }
		}
	}
}
