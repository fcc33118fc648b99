/*
 * Carries a single integer count as a message; marshal and unmarshal move just that int, and
 * process passes the decoded message to SocietyManager.Response.
 */
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScEndlessMoney : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310779;

		public int count;

		public ScEndlessMoney() {
		}

		public ScEndlessMoney(int _count_) {
			count = _count_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(count);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			count = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScEndlessMoney) {
				ScEndlessMoney _o_ = (ScEndlessMoney)_o1_;
				if (count != _o_.count) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			// The hash is the count itself, so equal counts give equal hashes, in line with
			// Equals.
			_h_ += count;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// With count 40 the output is "(40,)"; the trailing comma comes from appending one
			// after every field.
			_sb_.Append(count).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the difference of the counts: counts 9 and 4 give 5, and equal counts give 0.
		/// </summary>
		public int CompareTo(ScEndlessMoney _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = count - _o_.count;
			if (_c_ != 0) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScEndlessMoney(); }
		}
	}
}
