/*
 * Carries one order identifier string and, when processed, passes it to
 * ThirdPartyDelegate.Instance.ConfirmLastPurchase. The string travels as UTF-16 in both marshal
 * and unmarshal.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScQueryOrderRes
	public class ScQueryOrderRes : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048603;
		
		public System.String orderid;
		
		public ScQueryOrderRes()
		{
			// Starts empty so Equals, GetHashCode and ToString on a fresh instance never meet
			// null.
			orderid = System.String.Empty;
		}
		
		public ScQueryOrderRes(
			System.String _orderid_)
		{
			this.orderid = _orderid_;
		}
		
		protected override void process()
		{
			
			ThirdPartyDelegate.Instance.ConfirmLastPurchase(orderid);
			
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
			// unmarshal_String must use the same encoding name for the id to read back unchanged.
			_os_.marshal(orderid, "utf-16");
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			orderid = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScQueryOrderRes)
			{
				ScQueryOrderRes _o_ = (ScQueryOrderRes)_o1_;
				if (!orderid.Equals(_o_.orderid)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += orderid.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Logs T and the id's length only, e.g. "(T12,)" for a 12-character id.
			_sb_.Append("T").Append(orderid.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScQueryOrderRes();
			}
		}
	}
}
