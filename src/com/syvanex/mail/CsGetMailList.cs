/*
 * Has no fields, so marshal writes nothing and unmarshal reads nothing. The message is carried by
 * its type alone, and process is empty.
 */
namespace com.syvanex.mail
{
	using com.syvanex.io;
	using System.Text;
	
	public class CsGetMailList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2818050;
		
		public CsGetMailList()
		{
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
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			// Any two instances are equal, which matches the constant hash of 0 and CompareTo
			// always returning 0.
			if (_o1_ is CsGetMailList)
			{
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Prints as "()" because there are no fields.
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(CsGetMailList _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}
		
		public class Factory : IFactory
		{
			public Factory()
			{
			}
			
			/// <summary>
			/// The Factory's instance needs no filling, since there is nothing to read.
			/// </summary>
			public xio.Protocol Create()
			{
				return new CsGetMailList();
			}
		}
	}
}
