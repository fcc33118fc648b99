/*
 * Carries one multiple int, serialized and deserialized as a single int, with an empty process.
 * Its equality, hash, text and ordering all come from multiple alone.
 */
namespace com.syvanex.shop
{
	using com.syvanex.io;
	using System.Text;
	
	/** 
	 * 大型抽宝石请求
	 */
	public class CsBigGemGacha : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048656;
		
		public CsBigGemGacha()
		{
		}
		
		public CsBigGemGacha(int _multiple_)
		{
			multiple = _multiple_;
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
			// This is the only field on the wire, so both sides must agree the body is one int and
			// nothing else.
			_os_.marshal(multiple);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			multiple = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsBigGemGacha)
			{
				CsBigGemGacha _o_ = (CsBigGemGacha)_o1_;
				if (multiple != _o_.multiple) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the multiple itself.
			_h_ += multiple;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// A multiple of 10 prints as "(10,)".
			_sb_.Append(multiple).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(CsBigGemGacha _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// For example, 1 against 10 gives -9, putting the smaller multiple first.
			_c_ = multiple - _o_.multiple;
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
				return new CsBigGemGacha();
			}
		}
		
		
		public int multiple;
	}
}
