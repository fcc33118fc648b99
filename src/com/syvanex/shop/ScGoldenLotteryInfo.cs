/*
 * Carries two integer lists, lotterys and finishids, between peers as a single message. marshal
 * writes each list as a compact count followed by its ints, and unmarshal reads them back in the
 * same order, appending to the lists. Factory supplies the empty instance that those appends rely
 * on, and process passes the whole message to ActivityManager.Response.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.shop
{
	//ScGoldenLotteryInfo
	public class ScGoldenLotteryInfo : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048642;
		
		//幸运转盘上的奖池
		public System.Collections.Generic.List<int> lotterys;
		
		//玩家已经完成免费天数累计的奖池
		public System.Collections.Generic.List<int> finishids;
		
		public ScGoldenLotteryInfo()
		{
			// Both lists start empty because unmarshal only appends to them; without them the
			// first Add would throw.
			lotterys = new System.Collections.Generic.List<int>();
			finishids = new System.Collections.Generic.List<int>();
		}
		
		public ScGoldenLotteryInfo(
			System.Collections.Generic.List<int> _lotterys_,
			System.Collections.Generic.List<int> _finishids_)
		{
			// The lists are stored by reference, so later changes the caller makes to them show up
			// in this message.
			this.lotterys = _lotterys_;
			this.finishids = _finishids_;
		}
		
		protected override void process()
		{
			
			ActivityManager.Response(this);
			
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
			// Each list goes out as a compact length and then its values; for lotterys [7, 9] that
			// is the count 2 followed by 7 and 9.
			_os_.compact_uint32(lotterys.Count);
			foreach (int _v_ in lotterys)
			{
				_os_.marshal(_v_);
			}
			_os_.compact_uint32(finishids.Count);
			foreach (int _v_ in finishids)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Reads must follow marshal's order exactly, lotterys first and then finishids;
			// swapping them would shift every value read after.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _v_ = 0;
				_v_ = _os_.unmarshal_int();
				lotterys.Add(_v_);
			}
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _v_ = 0;
				_v_ = _os_.unmarshal_int();
				finishids.Add(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGoldenLotteryInfo)
			{
				ScGoldenLotteryInfo _o_ = (ScGoldenLotteryInfo)_o1_;
				if (!lotterys.Equals(_o_.lotterys)) return false;
				if (!finishids.Equals(_o_.finishids)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += lotterys.GetHashCode();
			_h_ += finishids.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Appending a List calls its ToString, which gives the type name and not the values.
			_sb_.Append(lotterys).Append(",");
			_sb_.Append(finishids).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScGoldenLotteryInfo();
			}
		}
	}
}
