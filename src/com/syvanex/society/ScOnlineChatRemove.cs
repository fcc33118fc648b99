/*
 * Carries one int role id as the entire message body, written and read as a single int. process
 * forwards it to SocietyManager.Response, and CompareTo orders messages by that id.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310755
	public class ScOnlineChatRemove : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310755;
		// 移除的角色
		public int role;
		
		public ScOnlineChatRemove()
		{
		}

		public ScOnlineChatRemove(int _role_)
		{
			this.role = _role_;
		}

		/// <summary>
		/// Returns the difference of the two ids, so role 4 against 9 gives -5 and equal ids give
		/// 0.
		/// </summary>
		public int CompareTo(ScOnlineChatRemove _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = role - _o_.role;
			if (0 != _c_) return _c_;
			return _c_;
		}

		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			SocietyManager.Response(this);
		}

		public override int getType() {
			return 1310755;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(role);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			role = _os_.unmarshal_int();
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScOnlineChatRemove) {
				ScOnlineChatRemove _o_ = (ScOnlineChatRemove)_o1_;
				if (role != _o_.role) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += role;
			return _h_;
		}
		
		/// <summary>
		/// Role 42 renders as "(42,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(role).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScOnlineChatRemove();}
		}
	}
}
