/*
 * Carries a champion-cup state message with a stage, a cup type, a remaining-time value and three
 * lists of match-pair and self-fight records. unmarshal reads the fields in the same order marshal
 * writes them, and each list travels as a compact count followed by its elements. process hands
 * the filled message to CoffeeSportMgr.Response. The nested Factory provides the empty instance
 * that unmarshal appends into.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.fight {


	public class ScChampionCupInfo : xio.Protocol {
		public const int PROTOCOL_TYPE = 1245295;

		/// <summary>
		/// These are named values for stage. They are plain ints, so stage can hold any other
		/// value, and nothing here checks it.
		/// </summary>
		public const int STATUS_PREPARE = 0;
		public const int STATUS_ROUND_SOLO = 1;
		public const int STATUS_TEAM8 = 509;
		public const int STATUS_TEAM4 = 510;
		public const int STATUS_TEAM2 = 511;
		public const int STATUS_TEAM1 = 512;

		public int stage;
		public int cuptype;
		public int lefttime;
		public LinkedList<ChampionCupMatchPairInfo> matchinfo;
		public LinkedList<ChampionCupMatchPairInfo> prematchinfo;
		public LinkedList<ChampionCupSelfFightDetail> selfteaminfo;

		public ScChampionCupInfo() {
			matchinfo = new LinkedList<ChampionCupMatchPairInfo>();
			prematchinfo = new LinkedList<ChampionCupMatchPairInfo>();
			selfteaminfo = new LinkedList<ChampionCupSelfFightDetail>();
		}

		/// <summary>
		/// The lists are stored by reference, so later changes made by the caller show up in this
		/// message.
		/// </summary>
		public ScChampionCupInfo(int _stage_, int _cuptype_, int _lefttime_, LinkedList<ChampionCupMatchPairInfo> _matchinfo_, LinkedList<ChampionCupMatchPairInfo> _prematchinfo_, LinkedList<ChampionCupSelfFightDetail> _selfteaminfo_) {
			stage = _stage_;
			cuptype = _cuptype_;
			lefttime = _lefttime_;
			matchinfo = _matchinfo_;
			prematchinfo = _prematchinfo_;
			selfteaminfo = _selfteaminfo_;
		}

		protected override void process() {
			CoffeeSportMgr.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Checks matchinfo, then prematchinfo, then selfteaminfo, and stops with false at the
		/// first element whose own _validator_ fails. Empty lists pass.
		/// </summary>
		public bool _validator_() {
			foreach (ChampionCupMatchPairInfo _v_ in matchinfo)
				if (!_v_._validator_())
					return false;
			foreach (ChampionCupMatchPairInfo _v_ in prematchinfo)
				if (!_v_._validator_())
					return false;
			foreach (ChampionCupSelfFightDetail _v_ in selfteaminfo)
				if (!_v_._validator_())
					return false;
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(this.stage);
			_os_.marshal(this.cuptype);
			_os_.marshal(this.lefttime);
			// The count is written first so that unmarshal knows how many elements to read back.
			_os_.compact_uint32(matchinfo.Count);
			foreach (ChampionCupMatchPairInfo _v_ in matchinfo) {
				_os_.marshal(_v_);
			}
			_os_.compact_uint32(prematchinfo.Count);
			foreach (ChampionCupMatchPairInfo _v_ in prematchinfo) {
				_os_.marshal(_v_);
			}
			_os_.compact_uint32(selfteaminfo.Count);
			foreach (ChampionCupSelfFightDetail _v_ in selfteaminfo) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		/// <summary>
		/// Fields must be read in exactly the order marshal wrote them, or every later field
		/// shifts. Elements are appended without clearing the lists first, so this expects the
		/// empty lists made by the default constructor.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			this.stage = _os_.unmarshal_int();
			this.cuptype = _os_.unmarshal_int();
			this.lefttime = _os_.unmarshal_int();
			for (int _c_ = _os_.uncompact_uint32(); _c_ > 0; --_c_) {
				ChampionCupMatchPairInfo _v_ = new ChampionCupMatchPairInfo();
				_v_.unmarshal(_os_);
				matchinfo.AddLast(_v_);
			}
			for (int _c_ = _os_.uncompact_uint32(); _c_ > 0; --_c_) {
				ChampionCupMatchPairInfo _v_ = new ChampionCupMatchPairInfo();
				_v_.unmarshal(_os_);
				prematchinfo.AddLast(_v_);
			}
			for (int _c_ = _os_.uncompact_uint32(); _c_ > 0; --_c_) {
				ChampionCupSelfFightDetail _v_ = new ChampionCupSelfFightDetail();
				_v_.unmarshal(_os_);
				selfteaminfo.AddLast(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScChampionCupInfo) {
				ScChampionCupInfo _o_ = (ScChampionCupInfo)_o1_;
				if (stage != _o_.stage) return false;
				if (cuptype != _o_.cuptype) return false;
				if (lefttime != _o_.lefttime) return false;
				// LinkedList does not override Equals, so these three checks compare list
				// references rather than elements.
				if (!matchinfo.Equals(_o_.matchinfo)) return false;
				if (!prematchinfo.Equals(_o_.prematchinfo)) return false;
				if (!selfteaminfo.Equals(_o_.selfteaminfo)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += stage;
			_h_ += cuptype;
			_h_ += lefttime;
			_h_ += matchinfo.GetHashCode();
			_h_ += prematchinfo.GetHashCode();
			_h_ += selfteaminfo.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// The output ends with a trailing comma before the closing parenthesis, and each list
		/// prints as its type name instead of its contents.
		/// </summary>
		public override System.String ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(stage).Append(",");
			_sb_.Append(cuptype).Append(",");
			_sb_.Append(lefttime).Append(",");
			_sb_.Append(matchinfo).Append(",");
			_sb_.Append(prematchinfo).Append(",");
			_sb_.Append(selfteaminfo).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Creates the message through the default constructor, so its three lists already exist
		/// and are empty when unmarshal runs.
		/// </summary>
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {}
			public xio.Protocol Create() { return new ScChampionCupInfo(); }
		}
	}
}
