/*
 * Carries one integer, count, and hands it to LimitData.SyncHonor when processed, with a single
 * int on the wire in each direction.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//服务器立刻返回最大领取数量
	//ScPickupHonor
	public class ScPickupHonor : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048612;
		
		//返回的数量实际量为当前值的1/10。
		public int count;
		
		public ScPickupHonor()
		{
		}
		
		public ScPickupHonor(
			int _count_)
		{
			this.count = _count_;
		}
		
		protected override void process()
		{
			
			// count is passed on exactly as decoded, with no scaling applied here.
			LimitData.SyncHonor(count);
			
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
			_os_.marshal(count);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Overwrites count outright; no other state is read from the stream.
			count = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScPickupHonor)
			{
				ScPickupHonor _o_ = (ScPickupHonor)_o1_;
				if (count != _o_.count) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += count;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(count).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScPickupHonor _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The difference of the two counts is returned, e.g. 20 against 15 gives 5.
			_c_ = count - _o_.count;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScPickupHonor();
			}
		}
	}
}
