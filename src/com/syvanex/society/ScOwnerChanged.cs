/*
 * Carries a role id and a name string. marshal writes roleid as an int and name as a UTF-16
 * string, and unmarshal must read them in that order with the same encoding. process passes the
 * message to SocietyManager.Response.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310748
	public class ScOwnerChanged : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310748;
		// 工会主人ID
		public int roleid;
		// 新工会主人名称
		public string name;
		
		/// <summary>
		/// Starts name as an empty string so that Equals, GetHashCode and ToString, which all
		/// dereference it, work before any unmarshal.
		/// </summary>
		public ScOwnerChanged()
		{
			this.name = string.Empty;
		}

		/// <summary>
		/// name is not checked; a null name makes Equals, GetHashCode and ToString throw.
		/// </summary>
		public ScOwnerChanged(int _roleid_, string _name_)
		{
			this.roleid = _roleid_;
			this.name = _name_;
		}


		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			SocietyManager.Response(this);
		}

		public override int getType() {
			return 1310748;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(roleid);
			// The encoding label must match the one passed to unmarshal_String, or the name
			// decodes as different text.
			_os_.marshal(name, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScOwnerChanged) {
				ScOwnerChanged _o_ = (ScOwnerChanged)_o1_;
				if (roleid != _o_.roleid) return false;
				if (!name.Equals(_o_.name)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roleid;
			_h_ += name.GetHashCode();
			return _h_;
		}
		
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(roleid).Append(",");
			// Writes "T" and the name's length instead of the name itself, so roleid 12 with name
			// "abc" gives "(12,T3,)".
			_s_.Append("T").Append(name.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScOwnerChanged();}
		}
	}
}
