/*
 * Carries a single result code as message type 1310760, written and read as one int. RET_NOMONEY
 * gives code 1 a name, but nothing in the class checks retcode against it. Equality, hashing and
 * ordering depend on retcode alone.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	/// <summary>
	/// Sent when an icon change fails; SocietyManager.Response shows the notice.
	/// </summary>
	public class ScChangeIconFailed : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310760;
		
		public const int RET_NOMONEY = 1;//金钱不足
		
		public int retcode;


		/// <summary>
		/// Leaves retcode at 0, which matches none of the named codes, until unmarshal sets it.
		/// </summary>
		public ScChangeIconFailed() {
		}

		public ScChangeIconFailed(int _retcode_) {
			retcode = _retcode_;
		}

		protected override void process()
		{
			SocietyManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		/// <summary>
		/// Only retcode is written; adding a field means extending marshal and unmarshal in the
		/// same order.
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
			if (_o1_ is ScChangeIconFailed) {
				ScChangeIconFailed _o_ = (ScChangeIconFailed)_o1_;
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
		/// Code 1 prints as "(1,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns this retcode minus the other's, so code 1 against code 0 gives 1.
		/// </summary>
		public int CompareTo(ScChangeIconFailed _o_) {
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
				return new ScChangeIconFailed();
			}
		}
	}
}
