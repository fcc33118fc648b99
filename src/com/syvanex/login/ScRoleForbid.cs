/*
 * Carries a remaining time and a reason text. marshal writes the int first and then the string
 * encoded as utf-16, and unmarshal must read them in that order with the same encoding. process
 * forwards reason and remaintime, in that swapped order, to GsServer.Instance.TriggerForbiden.
 */
namespace com.syvanex.login
{
	using com.syvanex.io;
	using System.Text;
	
	/** 
	 * 封禁提示
	 */
	public class ScRoleForbid : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1179656;
		
		public ScRoleForbid()
		{
			// Starting with an empty string keeps Equals, GetHashCode and ToString from
			// dereferencing null on a fresh instance.
			reason = string.Empty;
		}
		
		public ScRoleForbid(int _remaintime_, string _reason_)
		{
			remaintime = _remaintime_;
			reason = _reason_;
		}
		
		protected override void process()
		{
			GsServer.Instance.TriggerForbiden(reason, remaintime);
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
			_os_.marshal(remaintime);
			_os_.marshal(reason, "utf-16");
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			remaintime = _os_.unmarshal_int();
			reason = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRoleForbid)
			{
				ScRoleForbid _o_ = (ScRoleForbid)_o1_;
				if (remaintime != _o_.remaintime) return false;
				if (!reason.Equals(_o_.reason)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += remaintime;
			_h_ += reason.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(remaintime).Append(",");
			// Logs only the reason's length after a T marker, so 60 with "abc" prints "(60,T3,)".
			_sb_.Append("T").Append(reason.Length).Append(",");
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
				return new ScRoleForbid();
			}
		}
		
		
		public int remaintime;
		public string reason;
	}
}
