/*
 * Carries a map from int keys to Property records plus three ints, and passes it to
 * FightManager.Response when processed. Factory yields an instance with an empty map. Unmarshal
 * reads the entry count, then each key with its Property, then winpoint, itemid and itemtime,
 * which is the order marshal writes them.
 */
using System;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScSuperRankEndBrd : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245266;

		public System.Collections.Generic.Dictionary<int, com.syvanex.user.Property> winners;
		public int winpoint;
		public int itemid;
		public int itemtime;

		public ScSuperRankEndBrd()
		{
			// Allocated so unmarshal has a map to add into.
			winners = new System.Collections.Generic.Dictionary<int, com.syvanex.user.Property>();
		}

		public ScSuperRankEndBrd(System.Collections.Generic.Dictionary<int, com.syvanex.user.Property> _winners_, int _winpoint_, int _itemid_, int _itemtime_)
		{
			winners = _winners_;
			winpoint = _winpoint_;
			itemid = _itemid_;
			itemtime = _itemtime_;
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
			// Passes only if every Property passes its own check, and stops at the first that
			// fails; an empty map passes.
			foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.user.Property> _e_ in winners)
				if (!_e_.Value._validator_())
					return false;
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Each entry is its int key followed by the Property's own marshalled form, after a
			// compact count.
			_os_.compact_uint32(winners.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.user.Property> _e_ in winners)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			_os_.marshal(winpoint);
			_os_.marshal(itemid);
			_os_.marshal(itemtime);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				// A fresh Property is created for each entry and filled from the stream, so no two
				// entries share an object.
				com.syvanex.user.Property _v_ = new com.syvanex.user.Property();
				_v_.unmarshal(_os_);
				// A repeated key makes Dictionary.Add throw, which ends decoding before winpoint,
				// itemid and itemtime are read.
				winners.Add(_k_, _v_);
			}
			winpoint = _os_.unmarshal_int();
			itemid = _os_.unmarshal_int();
			itemtime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSuperRankEndBrd)
			{
				ScSuperRankEndBrd _o_ = (ScSuperRankEndBrd)_o1_;
				if (!winners.Equals(_o_.winners)) return false;
				if (winpoint != _o_.winpoint) return false;
				if (itemid != _o_.itemid) return false;
				if (itemtime != _o_.itemtime) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash sums the map's hash with the three ints; winpoint 2, itemid 5 and itemtime
			// 3 add 10 on top of it.
			_h_ += winners.GetHashCode();
			_h_ += winpoint;
			_h_ += itemid;
			_h_ += itemtime;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(winners).Append(",");
			_sb_.Append(winpoint).Append(",");
			_sb_.Append(itemid).Append(",");
			_sb_.Append(itemtime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScSuperRankEndBrd();
			}
		}
	}
}
