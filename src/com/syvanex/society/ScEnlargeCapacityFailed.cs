/*
 * Delivers a single result code as a one-int message, decoded and then passed to
 * SocietyManager.Response by process.
 */
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScEnlargeCapacityFailed : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310757;
		/// <summary>
		/// These are named values for retcode, but the field is a plain int; _validator_ returns
		/// true whatever it holds.
		/// </summary>
		public const int RET_NOMONEY = 1;
		public const int RET_FULL = 2;

		public int retcode;

		public ScEnlargeCapacityFailed() {
		}

		public ScEnlargeCapacityFailed(int _retcode_) {
			retcode = _retcode_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			// The only field on the wire is this one int, so the message body is just retcode.
			_os_.marshal(retcode);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			retcode = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScEnlargeCapacityFailed) {
				ScEnlargeCapacityFailed _o_ = (ScEnlargeCapacityFailed)_o1_;
				if (retcode != _o_.retcode) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += retcode;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// With retcode RET_FULL the output is "(2,)".
			_sb_.Append(retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by retcode alone; comparing RET_FULL with RET_NOMONEY gives 1.
		/// </summary>
		public int CompareTo(ScEnlargeCapacityFailed _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = retcode - _o_.retcode;
			if (_c_ != 0) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScEnlargeCapacityFailed(); }
		}
	}
}
