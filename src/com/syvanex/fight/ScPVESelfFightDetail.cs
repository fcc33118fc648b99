/*
 * Reports a player's own fight rewards as message type 1245278. The body is nine ints (exp through
 * sumscore), then two int-to-int maps, medals and scores, then firstwingold. marshal and unmarshal
 * share that exact sequence, and each map is written as a compact count followed by key/value
 * pairs, so firstwingold is reached only after both maps have been read. process passes the
 * decoded message to FightManager.Response. Equals, GetHashCode and ToString work across all
 * twelve fields.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;
using System.Collections.Generic;

namespace com.syvanex.fight
{
	/// <summary>
	/// 返给玩家，玩家个人的战斗报告
	/// </summary>
	public class ScPVESelfFightDetail : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245278;

		public int exp;
		
		public int vipexp;
		
		public int money;
		
		public int vipmoney;
		
		public int bloodgem;
		
		public int firstwinbloodgem;
		
		public int researchpoint;
		
		public int researchpointmonth;
		
		public int sumscore;
		/// <summary>
		/// Keys and values in both maps are ints on the wire. marshal writes pairs in the
		/// dictionary's enumeration order, which need not match the order they were added.
		/// </summary>
		public Dictionary<int, int> medals;
		public Dictionary<int, int> scores;
		
		public int firstwingold;
		
        public ScPVESelfFightDetail()
		{
			// Both maps start empty because unmarshal adds into them rather than replacing them.
			medals = new Dictionary<int, int>();
			scores = new Dictionary<int, int>();
		}
		
        /// <summary>
        /// Parameters are assigned to fields in declaration order, and the two map arguments are
        /// stored as references, not copied.
        /// </summary>
        public ScPVESelfFightDetail(int _exp_, int _vipexp_, int _money_, int _vipmoney_, int _bloodgem_, int _firstwinbloodgem_, int _researchpoint_, int _researchpointmonth_, int _sumscore_, Dictionary<int, int> _medals_, Dictionary<int, int> _scores_, int _firstwingold_)
		{
			exp = _exp_;
			vipexp = _vipexp_;
			money = _money_;
			vipmoney = _vipmoney_;
			bloodgem = _bloodgem_;
			firstwinbloodgem = _firstwinbloodgem_;
			researchpoint = _researchpoint_;
			researchpointmonth = _researchpointmonth_;
			sumscore = _sumscore_;
			medals = _medals_;
			scores = _scores_;
			firstwingold = _firstwingold_;
		}
		
		override protected void process()
		{
			FightManager.Response(this);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE; 
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(exp);
			_os_.marshal(vipexp);
			_os_.marshal(money);
			_os_.marshal(vipmoney);
			_os_.marshal(bloodgem);
			_os_.marshal(firstwinbloodgem);
			_os_.marshal(researchpoint);
			_os_.marshal(researchpointmonth);
			_os_.marshal(sumscore);
			// The medals count and pairs come before scores. Swapping the two blocks on one side
			// only would load each map with the other's data.
			_os_.compact_uint32(medals.Count);
			foreach (KeyValuePair<int, int> _v_ in medals)
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			_os_.compact_uint32(scores.Count);
			foreach (KeyValuePair<int, int> _v_ in scores)
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			_os_.marshal(firstwingold);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			exp = _os_.unmarshal_int();
			vipexp = _os_.unmarshal_int();
			money = _os_.unmarshal_int();
			vipmoney = _os_.unmarshal_int();
			bloodgem = _os_.unmarshal_int();
			firstwinbloodgem = _os_.unmarshal_int();
			researchpoint = _os_.unmarshal_int();
			researchpointmonth = _os_.unmarshal_int();
			sumscore = _os_.unmarshal_int();
			// A count of 0 skips the loop and leaves medals empty. A repeated key in either map
			// makes Dictionary.Add throw, leaving the maps and firstwingold partly filled.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
			{
				int _k;
				_k = _os_.unmarshal_int();
				int _v;
				_v = _os_.unmarshal_int();
				medals.Add(_k, _v);
			}
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
			{
				int _k;
				_k = _os_.unmarshal_int();
				int _v;
				_v = _os_.unmarshal_int();
				scores.Add(_k, _v);
			}
			// firstwingold sits after both maps, so its position depends on their counts. With 2
			// medals and 3 scores, it follows the two counts plus 2 + 3 = 5 key/value pairs.
			firstwingold = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScPVESelfFightDetail) {
				ScPVESelfFightDetail _o_ = (ScPVESelfFightDetail)_o1_;
				if (exp != _o_.exp) return false;
				if (vipexp != _o_.vipexp) return false;
				if (money != _o_.money) return false;
				if (vipmoney != _o_.vipmoney) return false;
				if (bloodgem != _o_.bloodgem) return false;
				if (firstwinbloodgem != _o_.firstwinbloodgem) return false;
				if (researchpoint != _o_.researchpoint) return false;
				if (researchpointmonth != _o_.researchpointmonth) return false;
				if (sumscore != _o_.sumscore) return false;
				if (!medals.Equals(_o_.medals)) return false;
				if (!scores.Equals(_o_.scores)) return false;
				if (firstwingold != _o_.firstwingold) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += exp;
			_h_ += vipexp;
			_h_ += money;
			_h_ += vipmoney;
			_h_ += bloodgem;
			_h_ += firstwinbloodgem;
			_h_ += researchpoint;
			_h_ += researchpointmonth;
			_h_ += sumscore;
			_h_ += medals.GetHashCode();
			_h_ += scores.GetHashCode();
			_h_ += firstwingold;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(exp).Append(",");
			_sb_.Append(vipexp).Append(",");
			_sb_.Append(money).Append(",");
			_sb_.Append(vipmoney).Append(",");
			_sb_.Append(bloodgem).Append(",");
			_sb_.Append(firstwinbloodgem).Append(",");
			_sb_.Append(researchpoint).Append(",");
			_sb_.Append(researchpointmonth).Append(",");
			_sb_.Append(sumscore).Append(",");
			_sb_.Append(medals).Append(",");
			_sb_.Append(scores).Append(",");
			_sb_.Append(firstwingold).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	
		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScPVESelfFightDetail();
			}
		}
	}
}
