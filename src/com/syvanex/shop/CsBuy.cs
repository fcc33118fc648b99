/*
 * Carries an id and a count, which marshal writes and unmarshal reads as two ints in that order;
 * process is empty. The two fields drive equality, hash, text and ordering.
 */
namespace com.syvanex.shop
{
	using com.syvanex.io;
	using System.Text;
	
	/** 
	 * 购买积分商城物品请求
	 */
	public class CsBuy : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048577;
		
		public CsBuy()
		{
		}
		
		public CsBuy(int _id_, int _count_)
		{
			id = _id_;
			count = _count_;
		}
		
		protected override void process()
		{
		}
		
		/** 
	 * 协议类型
	 */
		public override int getType() 
		{ 
			return PROTOCOL_TYPE;
		}
		
		/** 
		* 校验方法
		*/ 
		public bool _validator_()
		{
			bool _v_ = true;
			return _v_;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			_os_.marshal(count);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			count = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsBuy)
			{
				CsBuy _o_ = (CsBuy)_o1_;
				if (id != _o_.id) return false;
				if (count != _o_.count) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += id;
			// A summed hash: id 3 with count 5 and id 5 with count 3 both give 8, while Equals
			// still tells them apart.
			_h_ += count;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			// id 3 and count 5 print as "(3,5,)".
			_sb_.Append(count).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(CsBuy _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// id decides first and count only breaks ties, so (3,5) against (3,2) compares counts
			// and gives 3.
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = count - _o_.count;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new CsBuy();
			}
		}
		
		
		public int id;
		public int count;
	}
}
