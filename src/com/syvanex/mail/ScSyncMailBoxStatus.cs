/*
 * Holds a single num int, written and read as one int, and when processed passes itself to
 * MailManager.Response. All comparisons and the text form use num alone.
 */
namespace com.syvanex.mail
{
	using com.syvanex.io;
	using System.Text;
	
	public class ScSyncMailBoxStatus : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2818049;
		
		/// <summary>
		/// The default constructor leaves num at 0 until unmarshal sets it.
		/// </summary>
		public ScSyncMailBoxStatus()
		{
		}
		
		public ScSyncMailBoxStatus(int _num_)
		{
			num = _num_;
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
			_os_.marshal(num);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			num = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSyncMailBoxStatus)
			{
				ScSyncMailBoxStatus _o_ = (ScSyncMailBoxStatus)_o1_;
				if (num != _o_.num) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is num itself, so a num of 4 hashes to 4.
			_h_ += num;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// A num of 4 prints as "(4,)".
			_sb_.Append(num).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScSyncMailBoxStatus _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by the num difference: 4 against 7 gives -3.
			_c_ = num - _o_.num;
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
				return new ScSyncMailBoxStatus();
			}
		}
		
		
		public int num;
	}
}
