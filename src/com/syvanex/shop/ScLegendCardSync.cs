/*
 * Carries one integer, cardnum, and passes the whole message to PromoteLegend.Sync when processed.
 * marshal and unmarshal move that single int, and Equals, GetHashCode and CompareTo all rest on it
 * alone.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScLegendCardSync
	public class ScLegendCardSync : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048638;
		
		//玩家拥有的角色数量
		public int cardnum;
		
		/// <summary>
		/// Default construction leaves cardnum at 0 until unmarshal overwrites it.
		/// </summary>
		public ScLegendCardSync()
		{
		}
		
		public ScLegendCardSync(
			int _cardnum_)
		{
			this.cardnum = _cardnum_;
		}
		
		protected override void process()
		{
			
			PromoteLegend.Sync(this);
			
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
			_os_.marshal(cardnum);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			cardnum = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLegendCardSync)
			{
				ScLegendCardSync _o_ = (ScLegendCardSync)_o1_;
				if (cardnum != _o_.cardnum) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += cardnum;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// The output keeps the trailing comma used by every message here, e.g. "(12,)".
			_sb_.Append(cardnum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScLegendCardSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns cardnum minus the other's cardnum, e.g. 10 against 4 gives 6; equal counts
			// give 0.
			_c_ = cardnum - _o_.cardnum;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScLegendCardSync();
			}
		}
	}
}
