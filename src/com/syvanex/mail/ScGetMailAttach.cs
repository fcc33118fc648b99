/*
 * Carries one int result, marshalled and unmarshalled as a single int, and on process passes
 * itself to MailManager.Response. Equality, hash, text and CompareTo all use that result.
 */
namespace com.syvanex.mail
{
	using com.syvanex.io;
	using System.Text;
	
	public class ScGetMailAttach : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2818055;
		/// <summary>
		/// A fixed code declared with result; nothing in this class checks result against it.
		/// </summary>
		public const int ERR_NOTEXIST = -1;
		
		public ScGetMailAttach()
		{
		}
		
		public ScGetMailAttach(int _result_)
		{
			result = _result_;
		}
		
		protected override void process()
		{
			MailManager.Response(this);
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
			_os_.marshal(result);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGetMailAttach)
			{
				ScGetMailAttach _o_ = (ScGetMailAttach)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash equals result, so -1 hashes to -1.
			_h_ += result;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScGetMailAttach _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// With ERR_NOTEXIST (-1) against a result of 0, the difference is -1, so the error
			// sorts first.
			_c_ = result - _o_.result;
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
				return new ScGetMailAttach();
			}
		}
		
		
		public int result;
	}
}
