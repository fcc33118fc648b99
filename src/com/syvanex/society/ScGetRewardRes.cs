/*
 * Carries a single result int, which has two named error codes, and moves it to and from the
 * stream.
 */
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScGetRewardRes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310778;
		/// <summary>
		/// These are named values for res, but res is a plain int; _validator_ returns true for any
		/// value.
		/// </summary>
		public const int ErrRewarded = 1;
		public const int ErrNotQualified = 2;

		public int res;

		public ScGetRewardRes() {
		}

		public ScGetRewardRes(int _res_) {
			res = _res_;
		}

		protected override void process() {
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			// The message body is this one int, so marshal and unmarshal each touch exactly four
			// bytes' worth of field through the stream methods.
			_os_.marshal(res);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			res = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScGetRewardRes) {
				ScGetRewardRes _o_ = (ScGetRewardRes)_o1_;
				if (res != _o_.res) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			// The hash is res itself, so equal results hash alike, consistent with Equals.
			_h_ += res;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// With res ErrNotQualified the output is "(2,)".
			_sb_.Append(res).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by res; comparing ErrNotQualified with ErrRewarded gives 1, and equal codes give
		/// 0.
		/// </summary>
		public int CompareTo(ScGetRewardRes _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = res - _o_.res;
			if (_c_ != 0) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScGetRewardRes(); }
		}
	}
}
