/*
 * Carries one result code as message type 1310750, a single int on the wire. When one is received,
 * process calls Callboard.Show with a fixed number and does not read retcode. The same display
 * therefore appears for ERR_SENSITIVE and for any other code.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class ScChangeNoticeRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310750;
		
		public const int ERR_SENSITIVE = 1;//含有非法字符
		
		public int retcode;


		public ScChangeNoticeRet() {
		}

		public ScChangeNoticeRet(int _retcode_) {
			retcode = _retcode_;
		}

		/// <summary>
		/// retcode is ignored here; showing something different per code would mean branching on
		/// retcode before this call.
		/// </summary>
		protected override void process()
		{
			Callboard.Show(138);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		/// <summary>
		/// The payload is a single int, read back by unmarshal_int.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(retcode);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			retcode = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is ScChangeNoticeRet) {
				ScChangeNoticeRet _o_ = (ScChangeNoticeRet)_o1_;
				if (!retcode.Equals(_o_.retcode)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			_h_ += retcode.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// ERR_SENSITIVE prints as "(1,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by retcode, so 0 against ERR_SENSITIVE returns -1.
		/// </summary>
		public int CompareTo(ScChangeNoticeRet _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScChangeNoticeRet();
			}
		}
	}
}
