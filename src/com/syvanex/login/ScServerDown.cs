/*
 * Wraps one info string that marshal and unmarshal handle as utf-16. process does nothing, so
 * receiving this type has no effect within this class, and equality and hashing follow the
 * string's own.
 */
namespace com.syvanex.login
{
	using com.syvanex.io;
	using System.Text;
	
	/**
	 * 服务器维护
	 */
	public class ScServerDown : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1179654;
		
		public ScServerDown()
		{
			// Empty rather than null, so the string-based Equals, GetHashCode and ToString work
			// before any unmarshal.
			info = string.Empty;
		}
		
		public ScServerDown(string _info_)
		{
			info = _info_;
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
			_os_.marshal(info, "utf-16");
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			info = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScServerDown)
			{
				ScServerDown _o_ = (ScServerDown)_o1_;
				if (!info.Equals(_o_.info)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += info.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Only the text length is shown, so a 12-character info prints as "(T12,)".
			_sb_.Append("T").Append(info.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new ScServerDown();
			}
		}
		
		
		public string info;
	}
}
