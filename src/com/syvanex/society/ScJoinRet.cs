/*
 * Carries a result code and an id as a two-int message, decoded in that order and passed to
 * SocietyManager.Response by process.
 */
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScJoinRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310725;
		/// <summary>
		/// Four named codes for retcode, numbered 1 to 4; retcode itself is never checked against
		/// them.
		/// </summary>
		public const int ERR_FULL = 1;
		public const int ERR_REJECT = 2;
		public const int ERR_REQUESTED = 3;
		public const int ERR_NOSUCH_SOCIETY = 4;

		public int retcode;
		public int id;

		public ScJoinRet() {
		}

		public ScJoinRet(int _retcode_, int _id_) {
			retcode = _retcode_;
			id = _id_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			// retcode goes first and id second, and unmarshal reads them in that same order.
			_os_.marshal(retcode);
			_os_.marshal(id);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			retcode = _os_.unmarshal_int();
			id = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScJoinRet) {
				ScJoinRet _o_ = (ScJoinRet)_o1_;
				if (retcode != _o_.retcode) return false;
				if (id != _o_.id) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			// Adds the two fields together, so retcode 1 with id 9 and retcode 4 with id 6 both
			// hash to 10.
			_h_ += retcode;
			_h_ += id;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(id).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares retcode first and falls back to id only on a tie. Two messages with retcode 3
		/// and ids 8 and 10 give -2.
		/// </summary>
		public int CompareTo(ScJoinRet _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = retcode - _o_.retcode;
			if (_c_ != 0) return _c_;
			_c_ = id - _o_.id;
			if (_c_ != 0) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScJoinRet(); }
		}
	}
}
