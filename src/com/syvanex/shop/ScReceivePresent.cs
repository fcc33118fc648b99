/*
 * Carries a result code and a present id and passes the whole message to GiftManager.Response, the
 * same handler that ScPresentList uses. marshal writes result before presentid, and unmarshal
 * reads them in that order.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScReceivePresent
	public class ScReceivePresent : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048636;
		/// <summary>
		/// These are named values for result; this class itself never checks result against them.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_EXIST = 1;
				
		public int result;
		public int presentid;
		
		public ScReceivePresent()
		{
		}
		
		public ScReceivePresent(
			int _result_,
			int _presentid_)
		{
			this.result = _result_;
			this.presentid = _presentid_;
		}
		
		protected override void process()
		{
			
			GiftManager.Response(this);
			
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
			_os_.marshal(result);
			_os_.marshal(presentid);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// result must be read first because marshal writes it first; swapping the reads would
			// mix up the two values.
			result = _os_.unmarshal_int();
			presentid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScReceivePresent)
			{
				ScReceivePresent _o_ = (ScReceivePresent)_o1_;
				if (result != _o_.result) return false;
				if (presentid != _o_.presentid) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			_h_ += presentid;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(presentid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScReceivePresent _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// result decides before presentid, so a message with result 0 sorts before one with
			// result 1 whatever their ids; equal results fall to presentid, e.g. 5 against 9 gives
			// -4.
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			_c_ = presentid - _o_.presentid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScReceivePresent();
			}
		}
	}
}
