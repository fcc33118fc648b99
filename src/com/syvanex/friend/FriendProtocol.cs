/*
 * Defines four friend-system messages that travel as binary records: a map of requesting users
 * keyed by int, a refusal carrying the refused role and its Property, a request result code, and a
 * praise list with a running count. Each type writes its fields to an OctetsStream in marshal and
 * reads them back in the same order in unmarshal, so the field order is the wire format. Each
 * nested Factory builds an empty instance for the stream to fill. process() then passes the filled
 * message to a FriendManager entry point.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;
using com.syvanex.user;

namespace com.syvanex.friend
{
	/// <summary>
	/// Marshal/Unmarshal tools for c#
	/// </summary>
	 
    public class ScRequestList : xio.Protocol { 
    	/// <summary>
    	/// 类型定义: 协议的编号
    	/// </summary>
    	public const int PROTOCOL_TYPE = 917510;

    	/// <summary>
    	/// 变量定义: 请求者的信息列表 
    	/// </summary>
    	public Dictionary<int,Property> requests;

    	/// <summary>
    	/// 构造函数
    	/// </summary>
    	public ScRequestList() {
    		// The map is allocated here because unmarshal only adds entries and never creates it;
    		// instances built by Factory rely on this.
    		requests = new Dictionary<int,Property>();
    	}

    	/// <summary>
    	/// 构造函数
    	/// </summary>
    	/// <param name="_requests_">请求者的信息列表</param>
    	public ScRequestList(Dictionary<int,Property> _requests_) {
    		// Keeps the caller's dictionary object itself, so entries the caller adds later also
    		// appear in this message.
    		requests = _requests_;
    	}




    	/// <summary>
    	/// 处理协议过程
    	/// </summary>
    	protected override void process() {
    		// ScRequestRefused hands itself to this same FriendManager.Response entry point.
    		FriendManager.Response( this );
    	}
    	
    	public override int getType() {
    		return PROTOCOL_TYPE;
    	}

    	/// <summary>
    	/// 判断协议是否合法
    	/// </summary>
    	public bool _validator_() {
    		// True only when every Property value passes its own check; keys are not checked, and
    		// an empty map counts as valid.
    		foreach (KeyValuePair<int,com.syvanex.user.Property> _v_ in requests) {
    			if (!_v_.Value._validator_()) return false; 
    		}
    		return true;
    	}

    	public override OctetsStream marshal(OctetsStream _os_) {
    		// Writes the entry count in compact form first, then each key followed by its
    		// Property; two entries give count 2, key1, prop1, key2, prop2.
    		_os_.compact_uint32(requests.Count);
    		foreach (KeyValuePair<int,com.syvanex.user.Property> _v_ in requests) {
    			_os_.marshal(_v_.Key);
    			_os_.marshal(_v_.Value);
    		}
    		return _os_;
    	}

    	public override OctetsStream unmarshal(OctetsStream _os_) {
    		// Reads the count, then that many key/Property pairs in the order marshal wrote them;
    		// a count of zero leaves the map as it was.
    		for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) {
    			int _k_;
    			_k_ = _os_.unmarshal_int();
    			com.syvanex.user.Property _v_;
    			_v_ = new com.syvanex.user.Property(); _v_.unmarshal(_os_);
    			// Dictionary.Add throws if the stream repeats a key, or if the key is already
    			// present from an earlier fill, since entries go into the existing map.
    			requests.Add(_k_, _v_);
    		}
    		return _os_;
    	}

    	public override bool Equals(object _o1_) {
    		if (_o1_ == this) return true;
    		if (_o1_ is ScRequestList) {
    			ScRequestList _o_ = (ScRequestList)_o1_;
    			if (requests != _o_.requests) return false;
    			return true;
    		}
    		return false;
    	}

    	public override int GetHashCode() {
    		int _h_ = 0;
    		_h_ += requests.GetHashCode();
    		return _h_;
    	}

    	public override String ToString() {
    		// With errcode 2, ScRequestRet's version of this method yields "(2,)"; every ToString
    		// here follows that pattern of values each followed by a comma.
    		StringBuilder _sb_ = new StringBuilder();
    		_sb_.Append("(");
    		_sb_.Append(requests).Append(",");
    		_sb_.Append(")");
    		return _sb_.ToString();
    	}

        public class Factory : IFactory { 
            /// <summary>
            /// The new instance already holds an empty map, which unmarshal needs before it can add
            /// entries.
            /// </summary>
            public xio.Protocol Create() { return new ScRequestList(); }
        }

    }

	 
    public class ScRequestRefused : xio.Protocol { 
    	/// <summary>
    	/// 类型定义: 协议的编号
    	/// </summary>
    	public const int PROTOCOL_TYPE = 917523;

    	/// <summary>
    	/// 变量定义: 被拒绝的人 
    	/// </summary>
    	public int targetid;
    	/// <summary>
    	/// Info about the refused role; it must be non-null before unmarshal, which fills this
    	/// object in place.
    	/// </summary>
    	public com.syvanex.user.Property info;

    	/// <summary>
    	/// 构造函数
    	/// </summary>
    	public ScRequestRefused() {
    		// Allocated here because unmarshal reads into the existing info object rather than
    		// creating a new one.
    		info = new com.syvanex.user.Property();
    	}

    	/// <summary>
    	/// 构造函数
    	/// </summary>
    	/// <param name="_targetid_">被拒绝的人</param>
    	/// <param name="_info_">被拒绝的人的信息</param>
    	public ScRequestRefused(int _targetid_,com.syvanex.user.Property _info_) {
    		targetid = _targetid_;
    		info = _info_;
    	}




    	/// <summary>
    	/// 处理协议过程
    	/// </summary>
    	protected override void process() {
    		FriendManager.Response( this );
    	}
    	
    	public override int getType() {
    		return PROTOCOL_TYPE;
    	}

    	/// <summary>
    	/// 判断协议是否合法
    	/// </summary>
    	public bool _validator_() {
    		// Only info is checked; targetid is accepted as any int.
    		if (!info._validator_()) return false; 
    		return true;
    	}

    	public override OctetsStream marshal(OctetsStream _os_) {
    		// targetid goes first and info second; unmarshal must read them in this same order.
    		_os_.marshal(targetid);
    		_os_.marshal(info);
    		return _os_;
    	}

    	public override OctetsStream unmarshal(OctetsStream _os_) {
    		targetid = _os_.unmarshal_int();
    		info.unmarshal(_os_);
    		return _os_;
    	}

    	public override bool Equals(object _o1_) {
    		if (_o1_ == this) return true;
    		if (_o1_ is ScRequestRefused) {
    			ScRequestRefused _o_ = (ScRequestRefused)_o1_;
    			if (targetid != _o_.targetid) return false;
    			if (!info.Equals(_o_.info)) return false;
    			return true;
    		}
    		return false;
    	}

    	public override int GetHashCode() {
    		int _h_ = 0;
    		// Sum of targetid and info's hash; int addition wraps on overflow in C#'s default
    		// unchecked context.
    		_h_ += targetid;
    		_h_ += info.GetHashCode();
    		return _h_;
    	}

    	public override String ToString() {
    		StringBuilder _sb_ = new StringBuilder();
    		_sb_.Append("(");
    		_sb_.Append(targetid).Append(",");
    		_sb_.Append(info).Append(",");
    		_sb_.Append(")");
    		return _sb_.ToString();
    	}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new ScRequestRefused(); }
        }

    }

	 
    public class ScRequestRet : xio.Protocol { 
    	/// <summary>
    	/// 类型定义: 协议的编号
    	/// </summary>
    	public const int PROTOCOL_TYPE = 917526;

    	/// <summary>
    	/// Result codes sent as plain ints in errcode. Only the numeric value crosses the wire, so
    	/// ERR_BLACKLIST (3) sorts before ERR_ALREADY_ASKED (4) even though it is declared after
    	/// it.
    	/// </summary>
    	public const int ERR_SUCCESS = 0;
    	public const int ERR_NOSUCH_USER = 1;
    	public const int ERR_ALREADY_FRIEND = 2;
    	public const int ERR_ALREADY_ASKED = 4;
    	public const int ERR_BLACKLIST = 3;
    	public const int ERR_FULL_SELF = 5;
    	public const int ERR_FULL_OTHER = 6;

    	/// <summary>
    	/// 变量定义: 错误类型 
    	/// </summary>
    	public int errcode;

    	/// <summary>
    	/// 构造函数
    	/// </summary>
    	public ScRequestRet() {
    	}

    	/// <summary>
    	/// 构造函数
    	/// </summary>
    	/// <param name="_errcode_">错误类型</param>
    	public ScRequestRet(int _errcode_) {
    		errcode = _errcode_;
    	}




    	/// <summary>
    	/// 处理协议过程
    	/// </summary>
    	protected override void process() {
    		// Routed to FriendManager.Process. The other friend messages here use Response or
    		// SynPraiseList.
    		FriendManager.Process( this );
    	}
    	
    	public override int getType() {
    		return PROTOCOL_TYPE;
    	}

    	/// <summary>
    	/// 判断协议是否合法
    	/// </summary>
    	public bool _validator_() {
    		return true;
    	}

    	public override OctetsStream marshal(OctetsStream _os_) {
    		_os_.marshal(errcode);
    		return _os_;
    	}

    	public override OctetsStream unmarshal(OctetsStream _os_) {
    		errcode = _os_.unmarshal_int();
    		return _os_;
    	}

    	public override bool Equals(object _o1_) {
    		if (_o1_ == this) return true;
    		if (_o1_ is ScRequestRet) {
    			ScRequestRet _o_ = (ScRequestRet)_o1_;
    			if (errcode != _o_.errcode) return false;
    			return true;
    		}
    		return false;
    	}

    	public override int GetHashCode() {
    		int _h_ = 0;
    		_h_ += errcode;
    		return _h_;
    	}

    	public override String ToString() {
    		StringBuilder _sb_ = new StringBuilder();
    		_sb_.Append("(");
    		_sb_.Append(errcode).Append(",");
    		_sb_.Append(")");
    		return _sb_.ToString();
    	}


    	public int CompareTo(ScRequestRet _o_) {
    		if (_o_ == this) return 0;
    		int _c_ = 0;
    		// Orders results by errcode: comparing 2 with 5 gives -3, so ERR_ALREADY_FRIEND sorts
    		// ahead of ERR_FULL_SELF.
    		_c_ = errcode - _o_.errcode;
    		if (0 != _c_) return _c_;
    		return _c_;
    	}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new ScRequestRet(); }
        }

    }

    public class ScSyncPraiseList : xio.Protocol {
    	/// <summary>
    	/// 类型定义: 协议的编号
    	/// </summary>
    	public const int PROTOCOL_TYPE = 917519;

    	/// <summary>
    	/// Praise entries, kept in the order they were received; prasedcount travels separately,
    	/// after the whole list.
    	/// </summary>
    	public LinkedList<PraiseInfo> priases;
    	public int prasedcount;

    	/// <summary>
    	/// 构造函数
    	/// </summary>
    	public ScSyncPraiseList() {
    		// Allocated empty because unmarshal appends entries to this list and does not create
    		// it.
    		priases = new LinkedList<PraiseInfo>();
    		prasedcount = (int)0;
    	}

    	/// <summary>
    	/// 构造函数
    	/// </summary>
    	/// <param name="_priases_">赞过我的人</param>
    	/// <param name="_prasedcount_">目前我一共赞过多少个人</param>
    	public ScSyncPraiseList(LinkedList<PraiseInfo> _priases_,int _prasedcount_) {
    		priases = _priases_;
    		prasedcount = _prasedcount_;
    	}




    	/// <summary>
    	/// 处理协议过程
    	/// </summary>
    	protected override void process() {
    		FriendManager.SynPraiseList( this );
    	}
    	
    	public override int getType() {
    		return PROTOCOL_TYPE;
    	}

    	/// <summary>
    	/// 判断协议是否合法
    	/// </summary>
    	public bool _validator_() {
    		// Valid when each PraiseInfo passes its own check; prasedcount is not checked.
    		foreach (var _v_ in priases) {
    			if (!_v_._validator_()) return false; 
    		}
    		return true;
    	}

    	public override OctetsStream marshal(OctetsStream _os_) {
    		// Writes the list length, then each entry, then prasedcount last. Reading prasedcount
    		// at any other point would misalign every field after it.
    		_os_.compact_uint32(priases.Count);
    		foreach (var _v_ in priases) {
    			_os_.marshal(_v_);
    		}
    		_os_.marshal(prasedcount);
    		return _os_;
    	}

    	public override OctetsStream unmarshal(OctetsStream _os_) {
    		// Each decoded entry is appended with AddLast. This keeps the sender's order and adds
    		// to whatever the list already holds.
    		for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) { 
    			PraiseInfo _v_;
    			_v_ = new PraiseInfo(); _v_.unmarshal(_os_);
    			priases.AddLast(_v_);
    		}
    		prasedcount = _os_.unmarshal_int();
    		return _os_;
    	}

    	public override bool Equals(object _o1_) {
    		if (_o1_ == this) return true;
    		if (_o1_ is ScSyncPraiseList) {
    			ScSyncPraiseList _o_ = (ScSyncPraiseList)_o1_;
    			if (priases != _o_.priases) return false;
    			if (prasedcount != _o_.prasedcount) return false;
    			return true;
    		}
    		return false;
    	}

    	public override int GetHashCode() {
    		int _h_ = 0;
    		_h_ += priases.GetHashCode();
    		_h_ += prasedcount;
    		return _h_;
    	}

    	public override String ToString() {
    		StringBuilder _sb_ = new StringBuilder();
    		_sb_.Append("(");
    		_sb_.Append(priases).Append(",");
    		_sb_.Append(prasedcount).Append(",");
    		_sb_.Append(")");
    		return _sb_.ToString();
    	}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new ScSyncPraiseList(); }
        }
    }
}
