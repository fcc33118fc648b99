/*
 * Carries one result int for a role page request and forwards the decoded message to
 * SocietyManager.Response.
 */
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScGetSelfEndlessRolePage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310784;
		/// <summary>
		/// This is the only named code; ret accepts any int, and _validator_ never rejects one.
		/// </summary>
		public const int ERROR_NOTRANKED = 1;

		public int ret;

		public ScGetSelfEndlessRolePage() {
		}

		public ScGetSelfEndlessRolePage(int _ret_) {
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
			// A single int makes up the whole body, so marshal and unmarshal only need to agree on
			// this one field.
			_os_.marshal(ret);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			ret = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScGetSelfEndlessRolePage) {
				ScGetSelfEndlessRolePage _o_ = (ScGetSelfEndlessRolePage)_o1_;
				if (ret != _o_.ret) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			// Uses ret directly as the hash, which keeps equal messages hashing alike.
			_h_ += ret;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Printing ret 1 yields "(1,)", with the trailing comma that every field gets.
			_sb_.Append(ret).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns the plain difference of the codes; ret 0 against ret 1 gives -1.
		/// </summary>
		public int CompareTo(ScGetSelfEndlessRolePage _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = ret - _o_.ret;
			if (_c_ != 0) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScGetSelfEndlessRolePage(); }
		}
	}
}
