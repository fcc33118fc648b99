/*
 * Carries a faction name with a result code. The name is written as a UTF-16 string ahead of the
 * int, and unmarshal reads both back in that order. process then passes the message to
 * SocietyManager.Response.
 */
using System;
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScGetEndlessFactionPageByName : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310789;
		/// <summary>
		/// These are named codes for ret; _validator_ accepts any value.
		/// </summary>
		public const int ERROR_NOTRANKED = 1;
		public const int ERROR_NOSUCHNAME = 2;

		public string name;
		public int ret;

		public ScGetEndlessFactionPageByName() {
			// Starting from an empty string means Equals, GetHashCode and ToString do not run into
			// a null name on a freshly built instance.
			name = string.Empty;
		}

		public ScGetEndlessFactionPageByName(string _name_, int _ret_) {
			name = _name_;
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
			// Both sides must name the same encoding; unmarshal decodes with "utf-16" as well, and
			// a different name there would garble the text.
			_os_.marshal(name, "utf-16");
			_os_.marshal(ret);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			name = _os_.unmarshal_String("utf-16");
			ret = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScGetEndlessFactionPageByName) {
				ScGetEndlessFactionPageByName _o_ = (ScGetEndlessFactionPageByName)_o1_;
				if (!name.Equals(_o_.name)) return false;
				if (ret != _o_.ret) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += name.GetHashCode();
			_h_ += ret;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints only the name's length after a T rather than the name itself. A
			// five-character name with ret 1 appears as "(T5,1,)".
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(ret).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScGetEndlessFactionPageByName(); }
		}
	}
}
