/*
 * Carries three ints, a return code, an exp amount and a money amount, written and read in that
 * order. process passes the message to FightManager.Response.
 */
using System;

namespace com.syvanex.fight {
	public class ScDoubleRewardRet : xio.Protocol {
		public const int PROTOCOL_TYPE = 1245219;


		public int retcode;
		public int exp;
		public int money;

		public ScDoubleRewardRet() {
		}

		public ScDoubleRewardRet(int _retcode_, int _exp_, int _money_) {
			retcode = _retcode_;
			exp = _exp_;
			money = _money_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			// The order is retcode, then exp, then money, and unmarshal must read them back the
			// same way.
			_os_.marshal(this.retcode);
			_os_.marshal(this.exp);
			_os_.marshal(this.money);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			this.retcode = _os_.unmarshal_int();
			this.exp = _os_.unmarshal_int();
			this.money = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScDoubleRewardRet) {
				ScDoubleRewardRet _o_ = (ScDoubleRewardRet)_o1_;
				if (retcode != _o_.retcode) return false;
				if (exp != _o_.exp) return false;
				if (money != _o_.money) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash adds all three fields. For example, retcode 0, exp 10 and money 5 hash to 15,
		/// the same as exp 5 with money 10.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += retcode;
			_h_ += exp;
			_h_ += money;
			return _h_;
		}

		/// <summary>
		/// For retcode 0, exp 10 and money 5 the result is "(0,10,5,)".
		/// </summary>
		public override System.String ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(exp).Append(",");
			_sb_.Append(money).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares retcode, then exp, then money, returning the first non-zero difference. For
		/// example, equal retcodes with exp 30 against 20 returns 10, whatever money holds.
		/// </summary>
		public int CompareTo(ScDoubleRewardRet _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			_c_ = exp - _o_.exp;
			if (0 != _c_) return _c_;
			_c_ = money - _o_.money;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory {
			public Factory() {}
			/// <summary>
			/// Returns an all-zero instance for unmarshal to fill.
			/// </summary>
			public xio.Protocol Create() { return new ScDoubleRewardRet(); }
		}
	}
}
