/*
 * Carries one player's fight result: six ints, two int lists, then seven more ints. marshal and
 * unmarshal move them in that fixed order, and each list travels as a compact count followed by
 * its values. process passes the message to FightManager.Response.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.fight {


	public class ScEndlessPVESelfFightDetail : xio.Protocol {
		public const int PROTOCOL_TYPE = 1245283;


		public int exp;
		public int vipexp;
		public int money;
		public int vipmoney;
		public int bloodgem;
		public int firstwinbloodgem;
		/// <summary>
		/// items and itemsnum are sent as two separate counted lists. Nothing here checks that
		/// their counts agree.
		/// </summary>
		public List<int> items;
		public List<int> itemsnum;
		public int kill;
		public int combokill;
		public int pick;
		public int rank;
		public int rankdiff;
		public int endlessmoney;
		public int firstwingold;

		/// <summary>
		/// The lists are created here because unmarshal appends into them instead of replacing
		/// them.
		/// </summary>
		public ScEndlessPVESelfFightDetail() {
			items = new List<int>();
			itemsnum = new List<int>();
		}

		/// <summary>
		/// items and itemsnum are stored by reference, so the caller's lists are shared with this
		/// message.
		/// </summary>
		public ScEndlessPVESelfFightDetail(int _exp_, int _vipexp_, int _money_, int _vipmoney_, int _bloodgem_, int _firstwinbloodgem_, List<int> _items_, List<int> _itemsnum_, int _kill_, int _combokill_, int _pick_, int _rank_, int _rankdiff_, int _endlessmoney_, int _firstwingold_) {
			exp = _exp_;
			vipexp = _vipexp_;
			money = _money_;
			vipmoney = _vipmoney_;
			bloodgem = _bloodgem_;
			firstwinbloodgem = _firstwinbloodgem_;
			items = _items_;
			itemsnum = _itemsnum_;
			kill = _kill_;
			combokill = _combokill_;
			pick = _pick_;
			rank = _rank_;
			rankdiff = _rankdiff_;
			endlessmoney = _endlessmoney_;
			firstwingold = _firstwingold_;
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

		/// <summary>
		/// The wire layout is six ints, then items, then itemsnum, then seven ints. unmarshal
		/// follows the same layout, and any change has to be made on both sides.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(this.exp);
			_os_.marshal(this.vipexp);
			_os_.marshal(this.money);
			_os_.marshal(this.vipmoney);
			_os_.marshal(this.bloodgem);
			_os_.marshal(this.firstwinbloodgem);
			// Writing the count lets unmarshal know how many ints belong to items before itemsnum
			// begins. For example, two items give a count of 2 followed by two ints.
			_os_.compact_uint32(items.Count);
			foreach (int _v_ in items) {
				_os_.marshal(_v_);
			}
			_os_.compact_uint32(itemsnum.Count);
			foreach (int _v_ in itemsnum) {
				_os_.marshal(_v_);
			}
			_os_.marshal(this.kill);
			_os_.marshal(this.combokill);
			_os_.marshal(this.pick);
			_os_.marshal(this.rank);
			_os_.marshal(this.rankdiff);
			_os_.marshal(this.endlessmoney);
			_os_.marshal(this.firstwingold);
			return _os_;
		}

		/// <summary>
		/// Reads values back in marshal's order. Values are appended to the existing lists without
		/// clearing them, so this expects the empty lists from the default constructor.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			this.exp = _os_.unmarshal_int();
			this.vipexp = _os_.unmarshal_int();
			this.money = _os_.unmarshal_int();
			this.vipmoney = _os_.unmarshal_int();
			this.bloodgem = _os_.unmarshal_int();
			this.firstwinbloodgem = _os_.unmarshal_int();
			// A count of 0 skips the loop and leaves items unchanged.
			for (int _c_ = _os_.uncompact_uint32(); _c_ > 0; --_c_) {
				int _v_;
				_v_ = _os_.unmarshal_int();
				items.Add(_v_);
			}
			for (int _c_ = _os_.uncompact_uint32(); _c_ > 0; --_c_) {
				int _v_;
				_v_ = _os_.unmarshal_int();
				itemsnum.Add(_v_);
			}
			this.kill = _os_.unmarshal_int();
			this.combokill = _os_.unmarshal_int();
			this.pick = _os_.unmarshal_int();
			this.rank = _os_.unmarshal_int();
			this.rankdiff = _os_.unmarshal_int();
			this.endlessmoney = _os_.unmarshal_int();
			this.firstwingold = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScEndlessPVESelfFightDetail) {
				ScEndlessPVESelfFightDetail _o_ = (ScEndlessPVESelfFightDetail)_o1_;
				if (exp != _o_.exp) return false;
				if (vipexp != _o_.vipexp) return false;
				if (money != _o_.money) return false;
				if (vipmoney != _o_.vipmoney) return false;
				if (bloodgem != _o_.bloodgem) return false;
				if (firstwinbloodgem != _o_.firstwinbloodgem) return false;
				// List<int> does not override Equals, so these two checks compare list references
				// rather than contents.
				if (!items.Equals(_o_.items)) return false;
				if (!itemsnum.Equals(_o_.itemsnum)) return false;
				if (kill != _o_.kill) return false;
				if (combokill != _o_.combokill) return false;
				if (pick != _o_.pick) return false;
				if (rank != _o_.rank) return false;
				if (rankdiff != _o_.rankdiff) return false;
				if (endlessmoney != _o_.endlessmoney) return false;
				if (firstwingold != _o_.firstwingold) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += exp;
			_h_ += vipexp;
			_h_ += money;
			_h_ += vipmoney;
			_h_ += bloodgem;
			_h_ += firstwinbloodgem;
			// The list terms use the references' hash codes, so lists with equal contents can
			// still add different amounts.
			_h_ += items.GetHashCode();
			_h_ += itemsnum.GetHashCode();
			_h_ += kill;
			_h_ += combokill;
			_h_ += pick;
			_h_ += rank;
			_h_ += rankdiff;
			_h_ += endlessmoney;
			_h_ += firstwingold;
			return _h_;
		}

		/// <summary>
		/// Each list prints as its type name, not its values, and the output ends with a trailing
		/// comma before ")".
		/// </summary>
		public override System.String ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(exp).Append(",");
			_sb_.Append(vipexp).Append(",");
			_sb_.Append(money).Append(",");
			_sb_.Append(vipmoney).Append(",");
			_sb_.Append(bloodgem).Append(",");
			_sb_.Append(firstwinbloodgem).Append(",");
			_sb_.Append(items).Append(",");
			_sb_.Append(itemsnum).Append(",");
			_sb_.Append(kill).Append(",");
			_sb_.Append(combokill).Append(",");
			_sb_.Append(pick).Append(",");
			_sb_.Append(rank).Append(",");
			_sb_.Append(rankdiff).Append(",");
			_sb_.Append(endlessmoney).Append(",");
			_sb_.Append(firstwingold).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory {
			public Factory() {}
			/// <summary>
			/// Supplies an instance with empty lists, ready for unmarshal to append into.
			/// </summary>
			public xio.Protocol Create() { return new ScEndlessPVESelfFightDetail(); }
		}
	}
}
