/*
 * Carries a list of OnlineChatRoleInfo records. marshal writes a compact count followed by each
 * record, and unmarshal reads the count and appends that many new records to the list made by the
 * default constructor. process passes the message to SocietyManager.Response.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310753
	public class ScOnlineChatRoleList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310753;
		// 在线角色列表
		// LinkedList<OnlineChatRoleInfo>
		public System.Collections.Generic.LinkedList<OnlineChatRoleInfo> list;
		
		public ScOnlineChatRoleList()
		{
			this.list = new System.Collections.Generic.LinkedList<OnlineChatRoleInfo>();
		}

		/// <summary>
		/// Keeps the given list itself, not a copy. It must be non-null because marshal,
		/// _validator_ and GetHashCode enumerate or hash it.
		/// </summary>
		public ScOnlineChatRoleList(LinkedList<OnlineChatRoleInfo> _list_)
		{
			this.list = _list_;
		}


		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			SocietyManager.Response(this);
		}

		public override int getType() {
			return 1310753;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			// Fails on the first record whose validator fails; an empty list is valid.
			foreach (OnlineChatRoleInfo _v_ in list)
				if (!_v_._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.compact_uint32(list.Count);
			foreach (OnlineChatRoleInfo _v_ in list) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			// A count of 0 leaves the list unchanged. Otherwise records are added after any
			// already present, so unmarshalling twice into one instance doubles up entries.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--) {
				OnlineChatRoleInfo _v_ = new OnlineChatRoleInfo();
				_v_.unmarshal(_os_);
				list.AddLast(_v_);
			}
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScOnlineChatRoleList) {
				ScOnlineChatRoleList _o_ = (ScOnlineChatRoleList)_o1_;
				if (list != _o_.list) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += list.GetHashCode();
			return _h_;
		}
		
		/// <summary>
		/// The list renders through its own ToString, so the output is "(" plus that text plus
		/// ",)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(list).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScOnlineChatRoleList();}
		}
	}
}
