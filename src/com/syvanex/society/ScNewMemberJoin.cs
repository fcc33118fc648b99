/*
 * Carries a role id with that role's Property record from com.syvanex.user. marshal writes id then
 * props, and unmarshal reads them in the same order into the Property built by the default
 * constructor. process passes the message to SocietyManager.Response.
 */
using System;
using System.Text;
using com.syvanex.io;
using com.syvanex.user;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310731
	public class ScNewMemberJoin : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310731;
		// 角色ID
		public int id;
		// 角色信息
		public com.syvanex.user.Property props;
		
		public ScNewMemberJoin()
		{
			this.props = new com.syvanex.user.Property();
		}

		/// <summary>
		/// props is kept by reference and must be non-null, as marshal, _validator_, Equals and
		/// GetHashCode all call into it.
		/// </summary>
		public ScNewMemberJoin(int _id_, Property _props_)
		{
			this.id = _id_;
			this.props = _props_;
		}


		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			SocietyManager.Response(this);
		}

		public override int getType() {
			return 1310731;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			if (!props._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(props);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			props.unmarshal(_os_);
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScNewMemberJoin) {
				ScNewMemberJoin _o_ = (ScNewMemberJoin)_o1_;
				if (id != _o_.id) return false;
				if (!props.Equals(_o_.props)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash adds id to props' hash, wrapping on overflow in the default unchecked context.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += id;
			_h_ += props.GetHashCode();
			return _h_;
		}
		
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(id).Append(",");
			_s_.Append(props).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScNewMemberJoin();}
		}
	}
}
