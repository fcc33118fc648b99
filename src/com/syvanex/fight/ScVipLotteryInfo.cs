/*
 * Carries a set of int ids and marshals it as a compact count followed by each id. The process
 * method is empty, so receiving this message runs no handler from this class.
 */
using System;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.room;

namespace com.syvanex.fight
{
	public class ScVipLotteryInfo : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245240;

		// 已经抽过的账号列表
		public System.Collections.Generic.HashSet<int> viplottery;

		public ScVipLotteryInfo()
		{
			// Allocated so unmarshal has a set to add into.
			viplottery = new System.Collections.Generic.HashSet<int>();
		}

		public ScVipLotteryInfo(System.Collections.Generic.HashSet<int> _viplottery_)
		{
			// The caller's set is stored by reference and must not be null, because marshal reads
			// its Count.
			viplottery = _viplottery_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(viplottery.Count);
			// Ids are written in the set's enumeration order; the receiver rebuilds a set, so that
			// order carries no meaning.
			foreach (int _v_ in viplottery)
				_os_.marshal(_v_);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _v_ = _os_.unmarshal_int();
				// HashSet.Add ignores an id already present, so a count of 3 followed by ids 7, 7
				// and 9 yields a set of two ids.
				viplottery.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScVipLotteryInfo)
			{
				ScVipLotteryInfo _o_ = (ScVipLotteryInfo)_o1_;
				if (!viplottery.Equals(_o_.viplottery)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += viplottery.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(viplottery).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScVipLotteryInfo();
			}
		}
	}
}
