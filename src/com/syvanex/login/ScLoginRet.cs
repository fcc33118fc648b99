/*
 * Holds a login result made of retcode, roleid and a raw Octets block named reserved. marshal
 * writes them as int, int, then Octets, and unmarshal reads them back in that order. When
 * processed, it passes the whole object to GsServer.Instance.OnLoginRet.
 */
namespace com.syvanex.login
{
	using com.syvanex.io;
	using System.Text;
	
	public class ScLoginRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1179650;
		/// <summary>
		/// The JOIN_ constants are fixed codes declared beside retcode; nothing in this class
		/// compares retcode with them.
		/// </summary>
		public const int JOIN_PASSWORD_ERROR = 1;
		public const int JOIN_NOUSER_ERROR = 2;
		public const int JOIN_TIMEOUT_ERROR = 3;
		public const int JOIN_AUTH_ERROR = 4;
		public const int JOIN_NO_ROLE = 5;
		public const int JOIN_FULL = 6;
		public const int JOIN_FORCE = 7;
		
		public ScLoginRet()
		{
			// Starting reserved as an empty Octets lets Equals, GetHashCode and ToString call into
			// it before unmarshal runs; the three-argument constructor stores whatever it is
			// given.
			reserved = new Octets();
		}
		
		public ScLoginRet(int _retcode_, int _roleid_, Octets _reserved_)
		{
			retcode = _retcode_;
			roleid = _roleid_;
			reserved = _reserved_;
		}
		
		protected override void process()
		{
			GsServer.Instance.OnLoginRet(this);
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
			_os_.marshal(retcode);
			_os_.marshal(roleid);
			_os_.marshal(reserved);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			retcode = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			reserved = _os_.unmarshal_Octets();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLoginRet)
			{
				ScLoginRet _o_ = (ScLoginRet)_o1_;
				if (retcode != _o_.retcode) return false;
				if (roleid != _o_.roleid) return false;
				if (!reserved.Equals(_o_.reserved)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += retcode;
			_h_ += roleid;
			_h_ += reserved.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(roleid).Append(",");
			// Only the byte count of reserved is printed, after a B marker, so (0,42) with a
			// 16-byte block prints "(0,42,B16,)".
			_sb_.Append("B").Append(reserved.size()).Append(",");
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
				return new ScLoginRet();
			}
		}
		
		
		public int retcode;
		public int roleid;
		public Octets reserved;
	}
}
