/*
 * Carries a role id and an int online value, sent as two ints in the order id then online and read
 * back in that order. process forwards the message to SocietyManager.Response, and CompareTo
 * orders messages by id first, then by online.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310735
	public class ScOnlineStateChange : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310735;
		// 角色
		public int id;
		// 在线状态
		public int online;
		
		public ScOnlineStateChange()
		{
		}

		public ScOnlineStateChange(int _id_, int _online_)
		{
			this.id = _id_;
			this.online = _online_;
		}

		/// <summary>
		/// Returns the first nonzero difference. Ids 5 and 8 give -3; with equal ids, online 1
		/// against 0 gives 1.
		/// </summary>
		public int CompareTo(ScOnlineStateChange _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = online - _o_.online;
			if (0 != _c_) return _c_;
			return _c_;
		}

		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			SocietyManager.Response(this);
		}

		public override int getType() {
			return 1310735;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(online);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			online = _os_.unmarshal_int();
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScOnlineStateChange) {
				ScOnlineStateChange _o_ = (ScOnlineStateChange)_o1_;
				if (id != _o_.id) return false;
				if (online != _o_.online) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums the two fields, so id 3 with online 1 hashes the same as id 2 with online 2.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += id;
			_h_ += online;
			return _h_;
		}
		
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(id).Append(",");
			_s_.Append(online).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScOnlineStateChange();}
		}
	}
}
