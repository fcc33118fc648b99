/*
 * Carries thirteen values as one message: eleven int counters, a map of int to int named
 * durableloss, and an int list named hideprops. marshal and unmarshal walk the fields in one fixed
 * order, writing each collection as a compact count followed by its items. process hands the
 * received message to FightManager.Response. Adding or moving a field means changing marshal,
 * unmarshal, the constructor, Equals, GetHashCode and ToString together, so the wire format and
 * comparisons stay in step.
 */
using System;
using System.Collections.Generic;
using com.syvanex.friend;
using com.syvanex.fight;
using com.syvanex.io;

namespace com.syvanex.fight
{
	public class ScHideSelfFightDetail:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245285;
		public int exp;
		public int gold;
		public int vipexp;
		public int money;
		public int vipmoney;
		public int bloodgem;
		public int firstwinbloodgem;
		public Dictionary<int, int> durableloss;
		public int reparecost;
		public int score;
		public List<int> hideprops;
		public int firstwingold;
		public int gunpartshonor;

		/// <summary>
		/// Only the two collections need creating, since the int fields default to 0. A freshly
		/// built instance is therefore ready for unmarshal to fill.
		/// </summary>
		public ScHideSelfFightDetail(){
			durableloss=new Dictionary<int, int>();
			hideprops=new List<int>();
		}

		/// <summary>
		/// Stores the given map and list references as they are, so later changes made by the
		/// caller show through in this message.
		/// </summary>
		public ScHideSelfFightDetail(int _exp_, int _gold_, int _vipexp_, int _money_, int _vipmoney_, int _bloodgem_, int _firstwinbloodgem_, Dictionary<int, int> _durableloss_, int _reparecost_, int _score_, List<int> _hideprops_, int _firstwingold_, int _gunpartshonor_)
		{
			exp = _exp_;
			gold = _gold_;
			vipexp = _vipexp_;
			money = _money_;
			vipmoney = _vipmoney_;
			bloodgem = _bloodgem_;
			firstwinbloodgem = _firstwinbloodgem_;
			durableloss = _durableloss_;
			reparecost = _reparecost_;
			score = _score_;
			hideprops = _hideprops_;
			firstwingold = _firstwingold_;
			gunpartshonor = _gunpartshonor_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			return 1245285;
		}

		public bool _validator_() {			
			return true;
		}

		/// <summary>
		/// Write order is exp, gold, vipexp, money, vipmoney, bloodgem, firstwinbloodgem,
		/// durableloss, reparecost, score, hideprops, firstwingold, gunpartshonor. unmarshal reads
		/// in this same order, and any mismatch shifts every later field.
		/// </summary>
		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.marshal(exp);
			_os_.marshal(gold);
			_os_.marshal(vipexp);
			_os_.marshal(money);
			_os_.marshal(vipmoney);
			_os_.marshal(bloodgem);
			_os_.marshal(firstwinbloodgem);
			// A durableloss of {12:5} is written as count 1, then 12, then 5. Entries follow the
			// map's enumeration order.
			_os_.compact_uint32(durableloss.Count);
            foreach (KeyValuePair<int, int> _e_ in durableloss) { _os_.marshal(_e_.Key); _os_.marshal(_e_.Value); }
			_os_.marshal(reparecost);
			_os_.marshal(score);
			// A hideprops of [4, 9] is written as count 2, then 4, then 9, keeping list order.
			_os_.compact_uint32(hideprops.Count);
            foreach (int _v_ in hideprops) { _os_.marshal(_v_); }
			_os_.marshal(firstwingold);
			_os_.marshal(gunpartshonor);
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			exp = _os_.unmarshal_int();
			gold = _os_.unmarshal_int();
			vipexp = _os_.unmarshal_int();
			money = _os_.unmarshal_int();
			vipmoney = _os_.unmarshal_int();
			bloodgem = _os_.unmarshal_int();
			firstwinbloodgem = _os_.unmarshal_int();
			// Adds into the existing map, and Dictionary.Add throws if a key appears twice in the
			// stream.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) { int _k_ = _os_.unmarshal_int(); int _v_ = _os_.unmarshal_int(); durableloss.Add(_k_, _v_); };
			reparecost = _os_.unmarshal_int();
			score = _os_.unmarshal_int();
			// Appends to the existing list, so duplicate values are kept and a reused instance
			// keeps its earlier entries in front.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) { int _v_ = _os_.unmarshal_int(); hideprops.Add(_v_); };
			firstwingold = _os_.unmarshal_int();
			gunpartshonor = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScHideSelfFightDetail) {
            	ScHideSelfFightDetail _o_ = (ScHideSelfFightDetail)_o1_;
				if (exp != _o_.exp) return false;
				if (gold != _o_.gold) return false;
				if (vipexp != _o_.vipexp) return false;
				if (money != _o_.money) return false;
				if (vipmoney != _o_.vipmoney) return false;
				if (bloodgem != _o_.bloodgem) return false;
				if (firstwinbloodgem != _o_.firstwinbloodgem) return false;
				if (!durableloss.Equals(_o_.durableloss)) return false;
				if (reparecost != _o_.reparecost) return false;
				if (score != _o_.score) return false;
				if (!hideprops.Equals(_o_.hideprops)) return false;
				if (firstwingold != _o_.firstwingold) return false;
				if (gunpartshonor != _o_.gunpartshonor) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += exp;
			_h_ += gold;
			_h_ += vipexp;
			_h_ += money;
			_h_ += vipmoney;
			_h_ += bloodgem;
			_h_ += firstwinbloodgem;
			_h_ += durableloss.GetHashCode();
			_h_ += reparecost;
			_h_ += score;
			_h_ += hideprops.GetHashCode();
			_h_ += firstwingold;
			_h_ += gunpartshonor;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(exp).Append(",");
			_sb_.Append(gold).Append(",");
			_sb_.Append(vipexp).Append(",");
			_sb_.Append(money).Append(",");
			_sb_.Append(vipmoney).Append(",");
			_sb_.Append(bloodgem).Append(",");
			_sb_.Append(firstwinbloodgem).Append(",");
			_sb_.Append(durableloss).Append(",");
			_sb_.Append(reparecost).Append(",");
			_sb_.Append(score).Append(",");
			_sb_.Append(hideprops).Append(",");
			_sb_.Append(firstwingold).Append(",");
			_sb_.Append(gunpartshonor).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScHideSelfFightDetail(); }
		}
	}
}
