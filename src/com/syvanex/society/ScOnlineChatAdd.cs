/*
 * Carries a single OnlineChatRoleInfo record as the whole message body. marshal writes only that
 * record, unmarshal fills the record created by the default constructor, and process passes the
 * message to SocietyManager.Response.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310754
	public class ScOnlineChatAdd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310754;
		// 被添加的在线角色信息
		public OnlineChatRoleInfo changedroleinfo;
		
		public ScOnlineChatAdd()
		{
			this.changedroleinfo = new OnlineChatRoleInfo();
		}

		/// <summary>
		/// The record is kept by reference; a null value makes marshal, _validator_, Equals and
		/// GetHashCode throw.
		/// </summary>
		public ScOnlineChatAdd(OnlineChatRoleInfo _changedroleinfo_)
		{
			this.changedroleinfo = _changedroleinfo_;
		}


		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			SocietyManager.Response(this);
		}

		public override int getType() {
			return 1310754;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			if (!changedroleinfo._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(changedroleinfo);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			changedroleinfo.unmarshal(_os_);
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScOnlineChatAdd) {
				ScOnlineChatAdd _o_ = (ScOnlineChatAdd)_o1_;
				// Equality and hashing rest entirely on changedroleinfo's own Equals and
				// GetHashCode.
				if (!changedroleinfo.Equals(_o_.changedroleinfo)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += changedroleinfo.GetHashCode();
			return _h_;
		}
		
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(changedroleinfo).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScOnlineChatAdd();}
		}
	}
}
