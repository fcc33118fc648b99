/*
 * Reports one fight's results as fifteen ints plus durableloss, a map from int to int. On the
 * wire, eleven ints come first, then the map as a count followed by key-value pairs, then four
 * more ints. marshal and unmarshal must follow the same order field by field. Factory gives an
 * instance with an empty map for unmarshal to fill, and process hands the result to
 * CoffeeSportMgr.Response.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
namespace com.syvanex.fight
{
	//服务器发送，战斗详情通知
    public class ScChampionCupFightDetail : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245297;
		public int kill;
		public int stage;
		public int rewardgold;
		public int rewarddiamond;
		public int exp;
		public int gold;
		public int vipexp;
		public int money;
		public int vipmoney;
		public int bloodgem;
		public int firstwinbloodgem;
		/// <summary>
		/// Keys are unique, as a Dictionary requires, and the wire form writes each key followed by
		/// its value.
		/// </summary>
		public Dictionary<int, int> durableloss;
		public int reparecost;
		public int score;
		public int firstwingold;
		public int gunpartshonor;

		public ScChampionCupFightDetail()
		{
			this.durableloss = new Dictionary<int, int>();
		}

		/// <summary>
		/// Arguments follow the wire order, with durableloss twelfth. The map is kept as given, so
		/// the caller's later edits reach marshal.
		/// </summary>
		public ScChampionCupFightDetail(int _kill_, int _stage_, int _rewardgold_, int _rewarddiamond_, int _exp_, int _gold_, int _vipexp_, int _money_, int _vipmoney_, int _bloodgem_, int _firstwinbloodgem_, Dictionary<int, int> _durableloss_, int _reparecost_, int _score_, int _firstwingold_, int _gunpartshonor_)
		{
			this.kill = _kill_;
			this.stage = _stage_;
			this.rewardgold = _rewardgold_;
			this.rewarddiamond = _rewarddiamond_;
			this.exp = _exp_;
			this.gold = _gold_;
			this.vipexp = _vipexp_;
			this.money = _money_;
			this.vipmoney = _vipmoney_;
			this.bloodgem = _bloodgem_;
			this.firstwinbloodgem = _firstwinbloodgem_;
			this.durableloss = _durableloss_;
			this.reparecost = _reparecost_;
			this.score = _score_;
			this.firstwingold = _firstwingold_;
			this.gunpartshonor = _gunpartshonor_;
		}

		protected override void process()
		{
            CoffeeSportMgr.Response(this);
		}

		public override int getType()
		{
			return 1245297;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// Layout for a map of two entries: eleven ints, a count of 2, key1, value1, key2, value2,
		/// then reparecost, score, firstwingold and gunpartshonor.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.kill);
			_os_.marshal(this.stage);
			_os_.marshal(this.rewardgold);
			_os_.marshal(this.rewarddiamond);
			_os_.marshal(this.exp);
			_os_.marshal(this.gold);
			_os_.marshal(this.vipexp);
			_os_.marshal(this.money);
			_os_.marshal(this.vipmoney);
			_os_.marshal(this.bloodgem);
			_os_.marshal(this.firstwinbloodgem);
			// The count must come before the pairs so unmarshal knows how many to read. An empty
			// map writes only a zero count.
			_os_.compact_uint32(this.durableloss.Count);
			// Pairs go out in the Dictionary's enumeration order. The reader rebuilds a map, so
			// that order does not change the result.
			foreach (KeyValuePair<int, int> _e_ in this.durableloss)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			_os_.marshal(this.reparecost);
			_os_.marshal(this.score);
			_os_.marshal(this.firstwingold);
			_os_.marshal(this.gunpartshonor);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.kill = _os_.unmarshal_int();
			this.stage = _os_.unmarshal_int();
			this.rewardgold = _os_.unmarshal_int();
			this.rewarddiamond = _os_.unmarshal_int();
			this.exp = _os_.unmarshal_int();
			this.gold = _os_.unmarshal_int();
			this.vipexp = _os_.unmarshal_int();
			this.money = _os_.unmarshal_int();
			this.vipmoney = _os_.unmarshal_int();
			this.bloodgem = _os_.unmarshal_int();
			this.firstwinbloodgem = _os_.unmarshal_int();
			// Reads exactly as many pairs as the count says. Dictionary.Add throws
			// ArgumentException if a key repeats within the stream or is already in the map.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
			{
				int _k_ = _os_.unmarshal_int();
				int _v_ = _os_.unmarshal_int();
				this.durableloss.Add(_k_, _v_);
			}
			// These four ints come after the map, so any change to how the map is written shifts
			// where they are read from.
			this.reparecost = _os_.unmarshal_int();
			this.score = _os_.unmarshal_int();
			this.firstwingold = _os_.unmarshal_int();
			this.gunpartshonor = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScChampionCupFightDetail)
			{
				ScChampionCupFightDetail _o_ = (ScChampionCupFightDetail)_o1_;
				// Checks the fields one by one in wire order, and the first mismatch returns
				// false.
				if (this.kill != _o_.kill)
				{
					return false;
				}
				if (this.stage != _o_.stage)
				{
					return false;
				}
				if (this.rewardgold != _o_.rewardgold)
				{
					return false;
				}
				if (this.rewarddiamond != _o_.rewarddiamond)
				{
					return false;
				}
				if (this.exp != _o_.exp)
				{
					return false;
				}
				if (this.gold != _o_.gold)
				{
					return false;
				}
				if (this.vipexp != _o_.vipexp)
				{
					return false;
				}
				if (this.money != _o_.money)
				{
					return false;
				}
				if (this.vipmoney != _o_.vipmoney)
				{
					return false;
				}
				if (this.bloodgem != _o_.bloodgem)
				{
					return false;
				}
				if (this.firstwinbloodgem != _o_.firstwinbloodgem)
				{
					return false;
				}
				if (!this.durableloss.Equals(_o_.durableloss))
				{
					return false;
				}
				if (this.reparecost != _o_.reparecost)
				{
					return false;
				}
				if (this.score != _o_.score)
				{
					return false;
				}
				if (this.firstwingold != _o_.firstwingold)
				{
					return false;
				}
				if (this.gunpartshonor != _o_.gunpartshonor)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums every field's hash. Each int adds its own value, while durableloss adds the
		/// Dictionary's own GetHashCode.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.kill.GetHashCode();
			_h_ += this.stage.GetHashCode();
			_h_ += this.rewardgold.GetHashCode();
			_h_ += this.rewarddiamond.GetHashCode();
			_h_ += this.exp.GetHashCode();
			_h_ += this.gold.GetHashCode();
			_h_ += this.vipexp.GetHashCode();
			_h_ += this.money.GetHashCode();
			_h_ += this.vipmoney.GetHashCode();
			_h_ += this.bloodgem.GetHashCode();
			_h_ += this.firstwinbloodgem.GetHashCode();
			_h_ += this.durableloss.GetHashCode();
			_h_ += this.reparecost.GetHashCode();
			_h_ += this.score.GetHashCode();
			_h_ += this.firstwingold.GetHashCode();
			_h_ += this.gunpartshonor.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Prints the fields in wire order, each followed by a comma; for example, kill 3 and stage
		/// 1 start the text as (3,1,.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.kill).Append(",");
			_sb_.Append(this.stage).Append(",");
			_sb_.Append(this.rewardgold).Append(",");
			_sb_.Append(this.rewarddiamond).Append(",");
			_sb_.Append(this.exp).Append(",");
			_sb_.Append(this.gold).Append(",");
			_sb_.Append(this.vipexp).Append(",");
			_sb_.Append(this.money).Append(",");
			_sb_.Append(this.vipmoney).Append(",");
			_sb_.Append(this.bloodgem).Append(",");
			_sb_.Append(this.firstwinbloodgem).Append(",");
			_sb_.Append(this.durableloss).Append(",");
			_sb_.Append(this.reparecost).Append(",");
			_sb_.Append(this.score).Append(",");
			_sb_.Append(this.firstwingold).Append(",");
			_sb_.Append(this.gunpartshonor).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new ScChampionCupFightDetail();
			}
		}
	}
}
