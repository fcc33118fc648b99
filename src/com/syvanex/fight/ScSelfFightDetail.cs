/*
 * Holds one player's per-fight totals as ints, plus a map of int keys to int durability losses,
 * and passes them to FightManager.Response when processed. Factory creates an empty instance and
 * unmarshal reads every field in the exact order marshal writes it. The map sits between
 * firstwinbloodgem and reparecost in the stream. A new field must go in at the same position in
 * both marshal and unmarshal, or every later field is misread.
 */
using System;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScSelfFightDetail : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245215;

		public int exp;
		public int gold;
		public int vipexp;
		public int money;
		public int vipmoney;
		public int bloodgem;
		public int firstwinbloodgem;
		// 记录耐久损耗
		public System.Collections.Generic.Dictionary<int, int> durableloss;
		// 修理花费
		public int reparecost;
		public int score;
		public int firstwingold; //首胜金币
		public int gunpartshonor;
		public ScSelfFightDetail()
		{
			// The map is allocated here because unmarshal adds into it rather than creating one.
			durableloss = new System.Collections.Generic.Dictionary<int, int>();
		}

		public ScSelfFightDetail(int _exp_, int _gold_, int _vipexp_, int _money_, int _vipmoney_, int _bloodgem_, int _firstwinbloodgem_, System.Collections.Generic.Dictionary<int, int> _durableloss_, int _reparecost_, int _score_, int _firstwingold_, int _gunpartshonor_)
		{
			exp = _exp_;
			gold = _gold_;
			vipexp = _vipexp_;
			money = _money_;
			vipmoney = _vipmoney_;
			bloodgem = _bloodgem_;
			firstwinbloodgem = _firstwinbloodgem_;
			// The caller's map is stored by reference, not copied, and must not be null because
			// marshal reads its Count.
			durableloss = _durableloss_;
			reparecost = _reparecost_;
			score = _score_;
			firstwingold = _firstwingold_;
			gunpartshonor = _gunpartshonor_;
		}

		protected override void process()
		{
			FightManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// No field is checked, so every decoded instance passes.
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(exp);
			_os_.marshal(gold);
			_os_.marshal(vipexp);
			_os_.marshal(money);
			_os_.marshal(vipmoney);
			_os_.marshal(bloodgem);
			_os_.marshal(firstwinbloodgem);
			// Each entry is written as its key and then its value, both plain ints, after a
			// compact entry count; an empty map writes only the count.
			_os_.compact_uint32(durableloss.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in durableloss)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			_os_.marshal(reparecost);
			_os_.marshal(score);
			_os_.marshal(firstwingold);
			_os_.marshal(gunpartshonor);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			exp = _os_.unmarshal_int();
			gold = _os_.unmarshal_int();
			vipexp = _os_.unmarshal_int();
			money = _os_.unmarshal_int();
			vipmoney = _os_.unmarshal_int();
			bloodgem = _os_.unmarshal_int();
			firstwinbloodgem = _os_.unmarshal_int();
			// Dictionary.Add throws on a key that is already present, so a stream that repeats a
			// key stops decoding here and leaves reparecost and the later fields unread.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				int _v_ = _os_.unmarshal_int();
				durableloss.Add(_k_, _v_);
			}
			// These trailing ints are read only after all map entries are consumed, because they
			// follow the entries in the stream.
			reparecost = _os_.unmarshal_int();
			score = _os_.unmarshal_int();
			firstwingold = _os_.unmarshal_int();
			gunpartshonor = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSelfFightDetail)
			{
				ScSelfFightDetail _o_ = (ScSelfFightDetail)_o1_;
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
				if (firstwingold != _o_.firstwingold) return false;
				if (gunpartshonor != _o_.gunpartshonor) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is a plain sum of the int fields and the map's hash; exp 10 with gold 5
			// adds 15, the same as exp 5 with gold 10.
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
			_h_ += firstwingold;
			_h_ += gunpartshonor;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			// Fields come out in stream order, each followed by a comma, so the text ends with
			// ",)"; the map is appended through its own ToString.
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
			_sb_.Append(firstwingold).Append(",");
			_sb_.Append(gunpartshonor).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				// Returns the default-constructed instance, whose map is already allocated for
				// unmarshal to fill.
				return new ScSelfFightDetail();
			}
		}
	}
}
