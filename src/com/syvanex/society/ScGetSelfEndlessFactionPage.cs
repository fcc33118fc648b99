/*
 * Carries a single result code as a one-int message, decoded and then passed to
 * SocietyManager.Response when processed.
 */
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScGetSelfEndlessFactionPage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310788;
		/// <summary>
		/// This is the one named code for ret; other values are carried through unchanged and pass
		/// _validator_.
		/// </summary>
		public const int ERROR_NOTRANKED = 1;

		public int ret;

		public ScGetSelfEndlessFactionPage() {
		}

		public ScGetSelfEndlessFactionPage(int _ret_) {
			ret = _ret_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			// The message body is only ret, written by marshal and read back by unmarshal in the
			// same single step.
			_os_.marshal(ret);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			ret = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScGetSelfEndlessFactionPage) {
				ScGetSelfEndlessFactionPage _o_ = (ScGetSelfEndlessFactionPage)_o1_;
				if (ret != _o_.ret) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			// The hash equals ret, so two messages with the same code share a hash, matching
			// Equals.
			_h_ += ret;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// With ret ERROR_NOTRANKED the output is "(1,)".
			_sb_.Append(ret).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the difference of the codes; ret 1 against ret 0 gives 1.
		/// </summary>
		public int CompareTo(ScGetSelfEndlessFactionPage _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = ret - _o_.ret;
			if (_c_ != 0) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScGetSelfEndlessFactionPage(); }
		}
	}
}
