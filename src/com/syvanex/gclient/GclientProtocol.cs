/*
 * Defines game-session messages exchanged as binary records: bullet changes, AI joins, movement
 * actions, praise, skill use, bomb operations, equipment choice, rocket launches, landings and
 * ammo refill. Each class writes its fields to an OctetsStream in declaration order in marshal and
 * reads them back in the same order in unmarshal; lists and maps carry a compact count before
 * their items. A nested Factory creates a default instance for unmarshal to fill. Of the process
 * methods, only BulletChange's acts on receipt: it forwards to ClientManager while a live Level
 * exists. The other classes' process methods define no action.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	/// <summary>
	/// Marshal/Unmarshal tools for c#
	/// </summary>
	 
	public class BulletChange : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1441944;

		/// <summary>
		/// Codes for bullettype. Main and minor bullets each come in a normal and a shop variant,
		/// numbered 1 to 4.
		/// </summary>
		public const int MAIN_BULLET_NORMAL = 1;
		public const int MAIN_BULLET_SHOP = 2;
		public const int MINOR_BULLET_NORMAL = 3;
		public const int MINOR_BULLET_SHOP = 4;

		/// <summary>
		/// 变量定义: 角色编号 
		/// </summary>
		public int roleid;
		/// <summary>
		/// 变量定义: 子弹类型 
		/// </summary>
		public int bullettype;

		/// <summary>
		/// 构造函数
		/// </summary>
		public BulletChange() {
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_roleid_">角色编号</param>
		/// <param name="_bullettype_">子弹类型</param>
		public BulletChange(int _roleid_,int _bullettype_) {
			roleid = _roleid_;
			bullettype = _bullettype_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
			// Forwards only while Level.Instance exists and is not disposed, so a message that
			// arrives before a level loads or after teardown is dropped. The if has no braces and
			// governs only the ClientManager call.
			if ( Level.Instance != null && !Level.Instance.disposed)
			ClientManager.BulletChange(roleid, bullettype);
		}
		
		public override int getType() {
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// 判断协议是否合法
		/// </summary>
		public bool _validator_() {
			// Two plain ints leave nothing to check, so every decoded message passes.
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			// roleid is written first, then bullettype, each as an int; unmarshal reads them in
			// this order.
			_os_.marshal(roleid);
			_os_.marshal(bullettype);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid = _os_.unmarshal_int();
			bullettype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is BulletChange) {
				BulletChange _o_ = (BulletChange)_o1_;
				if (roleid != _o_.roleid) return false;
				if (bullettype != _o_.bullettype) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			// The hash is a plain sum, so (1,2) and (2,1) both hash to 3; Equals still tells them
			// apart.
			_h_ += roleid;
			_h_ += bullettype;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(bullettype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}


		/// <summary>
		/// Orders by roleid first and uses bullettype only on a tie; (5,1) against (5,3) gives 1-3
		/// = -2. The result is a raw difference, not -1, 0 or 1.
		/// </summary>
		public int CompareTo(BulletChange _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = bullettype - _o_.bullettype;
			if (0 != _c_) return _c_;
			return _c_;
		}

        public class Factory : IFactory { 
            /// <summary>
            /// Both fields stay 0 until unmarshal fills them.
            /// </summary>
            public xio.Protocol Create() { return new BulletChange(); }
        }

	}

	 
	public class CsAIJoin : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1441904;

		/// <summary>
		/// 变量定义: 房间编号 
		/// </summary>
		public int roomid;
		/// <summary>
		/// 变量定义: 暂时加入ai的角色 
		/// </summary>
		public int roleid;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CsAIJoin() {
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_roomid_">房间编号</param>
		/// <param name="_roleid_">暂时加入ai的角色</param>
		public CsAIJoin(int _roomid_,int _roleid_) {
			roomid = _roomid_;
			roleid = _roleid_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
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
			// roomid precedes roleid on the wire; swapping the two here without also swapping them
			// in unmarshal would exchange room and role on the receiving side.
			_os_.marshal(roomid);
			_os_.marshal(roleid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roomid = _os_.unmarshal_int();
			roleid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsAIJoin) {
				CsAIJoin _o_ = (CsAIJoin)_o1_;
				if (roomid != _o_.roomid) return false;
				if (roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same additive hash as the other two-int messages; room 10 with role 3 hashes to 13.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roomid;
			_h_ += roleid;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}


		/// <summary>
		/// Compares roomid, with roleid as the tie-breaker, and returns the raw difference of the
		/// first pair that differs.
		/// </summary>
		public int CompareTo(CsAIJoin _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new CsAIJoin(); }
        }

	}

	 
	public class CsAction : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1441936;

		/// <summary>
		/// Named codes for action: 2 crouch, 3 stand, 4 shoot while standing still.
		/// </summary>
		public const int ACT_CROUCH = 2;
		public const int ACT_STAND = 3;
		public const int ACT_SHOOT_NONE = 4;

		/// <summary>
		/// 变量定义: 角色编号 
		/// </summary>
		public int roleid;
		/// <summary>
		/// 变量定义:   1-起跳；2-蹲下；3-站起 4-开枪不动
		/// </summary>
		public int action;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CsAction() {
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_roleid_">角色编号</param>
		/// <param name="_action_">  1-起跳；2-蹲下；3-站起 4-开枪不动</param>
		public CsAction(int _roleid_,int _action_) {
			roleid = _roleid_;
			action = _action_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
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
			// Two ints, roleid then action; unmarshal mirrors this order exactly.
			_os_.marshal(roleid);
			_os_.marshal(action);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid = _os_.unmarshal_int();
			action = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsAction) {
				CsAction _o_ = (CsAction)_o1_;
				if (roleid != _o_.roleid) return false;
				if (action != _o_.action) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roleid;
			_h_ += action;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(action).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}


		public int CompareTo(CsAction _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			// Reached only when both messages carry the same roleid; the actions then decide, e.g.
			// 2 against 4 gives -2.
			_c_ = action - _o_.action;
			if (0 != _c_) return _c_;
			return _c_;
		}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new CsAction(); }
        }

	}

	 
	public class CsAdmire : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1442018;

		/// <summary>
		/// 变量定义: 赞的人的id 
		/// </summary>
		public int admireroleid;
		/// <summary>
		/// 变量定义: 被赞的人的id 
		/// </summary>
		public int beadmireroleid;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CsAdmire() {
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_admireroleid_">赞的人的id</param>
		/// <param name="_beadmireroleid_">被赞的人的id</param>
		public CsAdmire(int _admireroleid_,int _beadmireroleid_) {
			admireroleid = _admireroleid_;
			beadmireroleid = _beadmireroleid_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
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
			// The praising role goes first and the praised role second. Reversing the order would
			// swap who praised whom on the receiving side.
			_os_.marshal(admireroleid);
			_os_.marshal(beadmireroleid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			admireroleid = _os_.unmarshal_int();
			beadmireroleid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsAdmire) {
				CsAdmire _o_ = (CsAdmire)_o1_;
				if (admireroleid != _o_.admireroleid) return false;
				if (beadmireroleid != _o_.beadmireroleid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += admireroleid;
			_h_ += beadmireroleid;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(admireroleid).Append(",");
			_sb_.Append(beadmireroleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}


		/// <summary>
		/// Orders by admireroleid, then by beadmireroleid when the praising roles match.
		/// </summary>
		public int CompareTo(CsAdmire _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = admireroleid - _o_.admireroleid;
			if (0 != _c_) return _c_;
			_c_ = beadmireroleid - _o_.beadmireroleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new CsAdmire(); }
        }

	}

	 
	public class CsBioUseSkill : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1441963;

		/// <summary>
		/// 变量定义: 自己的角色编号 
		/// </summary>
		public int roleid;
		/// <summary>
		/// 变量定义: 技能编号 1速度增益技能;    2跳跃增益技能;    3隐身技能;    4替身分身技能;     5透视技能
		/// </summary>
		public int skillid;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CsBioUseSkill() {
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_roleid_">自己的角色编号</param>
		/// <param name="_skillid_">技能编号 1速度增益技能;    2跳跃增益技能;    3隐身技能;    4替身分身技能;     5透视技能</param>
		public CsBioUseSkill(int _roleid_,int _skillid_) {
			roleid = _roleid_;
			skillid = _skillid_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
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
			// skillid is sent as a bare int with no range check, because _validator_ accepts any
			// value.
			_os_.marshal(roleid);
			_os_.marshal(skillid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid = _os_.unmarshal_int();
			skillid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsBioUseSkill) {
				CsBioUseSkill _o_ = (CsBioUseSkill)_o1_;
				if (roleid != _o_.roleid) return false;
				if (skillid != _o_.skillid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roleid;
			_h_ += skillid;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(skillid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}


		/// <summary>
		/// Orders by roleid, then by skillid; role 4 using skill 1 against skill 3 gives -2.
		/// </summary>
		public int CompareTo(CsBioUseSkill _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = skillid - _o_.skillid;
			if (0 != _c_) return _c_;
			return _c_;
		}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new CsBioUseSkill(); }
        }

	}

	 
	public class CsBombOper : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1441925;

		/// <summary>
		/// 类型定义: 炸弹状态变化值
		/// </summary>
		public const int OPER_ADDING = 1;
		/// <summary>
		/// Together with OPER_ADDING these form the eight operate codes 1 to 8: start, finish or
		/// cancel installing; start, finish or cancel removing; then pick up and give up.
		/// </summary>
		public const int OPER_ADDED = 2;
		public const int OPER_ADDING_CANCEL = 3;
		public const int OPER_REMOVE = 4;
		public const int OPER_REMOVED = 5;
		public const int OPER_REMOVE_CANCEL = 6;
		public const int OPER_PICKUP = 7;
		public const int OPER_GIVEUP = 8;

		/// <summary>
		/// 变量定义: 角色编号 
		/// </summary>
		public int roleid;
		/// <summary>
		/// 变量定义: 炸弹操作类型  1-正在安装;2-已装好;3-取消安装;4-正在拆除;5-已拆除;6-取消拆除;7-拾取;8-放弃
		/// </summary>
		public int operate;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CsBombOper() {
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_roleid_">角色编号</param>
		/// <param name="_operate_">炸弹操作类型  1-正在安装;2-已装好;3-取消安装;4-正在拆除;5-已拆除;6-取消拆除;7-拾取;8-放弃</param>
		public CsBombOper(int _roleid_,int _operate_) {
			roleid = _roleid_;
			operate = _operate_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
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
			// roleid then operate, both as ints; unmarshal reads them back in the same sequence.
			_os_.marshal(roleid);
			_os_.marshal(operate);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid = _os_.unmarshal_int();
			operate = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsBombOper) {
				CsBombOper _o_ = (CsBombOper)_o1_;
				if (roleid != _o_.roleid) return false;
				if (operate != _o_.operate) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roleid;
			_h_ += operate;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(operate).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}


		public int CompareTo(CsBombOper _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			// Reached only when roleid ties; the same role with 2 against 7 gives -5.
			_c_ = operate - _o_.operate;
			if (0 != _c_) return _c_;
			return _c_;
		}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new CsBombOper(); }
        }

	}

	 
	public class CsChooseEquip : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1441913;

		/// <summary>
		/// 变量定义: 装备表里的编号 
		/// </summary>
		public int equipindex;
		/// <summary>
		/// 变量定义: 主角色编号 
		/// </summary>
		public int actorid;
		/// <summary>
		/// 变量定义:   key：装备在装备栏里的索引；value：子弹数量  根据进攻或防守分（主0 客1）；
		/// </summary>
		public Dictionary<int,int> equipmap;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CsChooseEquip() {
			// Allocated empty so unmarshal can add pairs into it. marshal reads Count from this
			// map, so a null map given to the other constructor would throw there.
			equipmap = new Dictionary<int,int>();
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_equipindex_">装备表里的编号</param>
		/// <param name="_actorid_">主角色编号</param>
		/// <param name="_equipmap_">key：装备在装备栏里的索引；value：子弹数量  根据进攻或防守分（主0 客1）；</param>
		public CsChooseEquip(int _equipindex_,int _actorid_,Dictionary<int,int> _equipmap_) {
			equipindex = _equipindex_;
			actorid = _actorid_;
			// Keeps the caller's dictionary object rather than a copy.
			equipmap = _equipmap_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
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
			// Layout: equipindex, actorid, the compact pair count, then each key followed by its
			// value, all ints.
			_os_.marshal(equipindex);
			_os_.marshal(actorid);
			_os_.compact_uint32(equipmap.Count);
			foreach (KeyValuePair<int,int> _v_ in equipmap) {
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			equipindex = _os_.unmarshal_int();
			actorid = _os_.unmarshal_int();
			// Reads that many pairs. Dictionary.Add throws on a repeated key, and pairs are added
			// to any already in the map.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) {
				int _k_;
				_k_ = _os_.unmarshal_int();
				int _v_;
				_v_ = _os_.unmarshal_int();
				equipmap.Add(_k_, _v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsChooseEquip) {
				CsChooseEquip _o_ = (CsChooseEquip)_o1_;
				if (equipindex != _o_.equipindex) return false;
				if (actorid != _o_.actorid) return false;
				if (equipmap != _o_.equipmap) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The map contributes its object hash, so two instances holding separate dictionaries
		/// usually hash differently even when their contents match.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += equipindex;
			_h_ += actorid;
			_h_ += equipmap.GetHashCode();
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(equipindex).Append(",");
			_sb_.Append(actorid).Append(",");
			_sb_.Append(equipmap).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new CsChooseEquip(); }
        }

	}

	 
	public class CsDirectionalRocket : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1441993;

		/// <summary>
		/// 变量定义: 角色id 
		/// </summary>
		public int roleid;
		/// <summary>
		/// 变量定义: 一系列火箭位置； list
		/// </summary>
		public List<Vec3> pos;
		/// <summary>
		/// 变量定义: 发射速度向量，应该只要初始速度就好了。
		/// </summary>
		public Vec3 speed;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CsDirectionalRocket() {
			// Both are allocated here: unmarshal appends to pos and fills speed in place, and
			// creates neither.
			pos = new List<Vec3>();
			speed = new Vec3();
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_roleid_">角色id</param>
		/// <param name="_pos_">一系列火箭位置； list</param>
		/// <param name="_speed_">发射速度向量，应该只要初始速度就好了。</param>
		public CsDirectionalRocket(int _roleid_,List<Vec3> _pos_,Vec3 _speed_) {
			roleid = _roleid_;
			pos = _pos_;
			// pos and speed keep the caller's objects, so later edits to them change this message.
			speed = _speed_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
		}
		
		public override int getType() {
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// 判断协议是否合法
		/// </summary>
		public bool _validator_() {
			// Valid only if every position and the speed vector pass their own checks; an empty
			// pos list is valid.
			foreach (var _v_ in pos) {
				if (!_v_._validator_()) return false; 
			}
			if (!speed._validator_()) return false; 
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(roleid);
			// roleid first, then the position count and each Vec3, then speed; unmarshal reads
			// them in exactly this order.
			_os_.compact_uint32(pos.Count);
			foreach (var _v_ in pos) {
				_os_.marshal(_v_);
			}
			_os_.marshal(speed);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid = _os_.unmarshal_int();
			// Creates and fills a fresh Vec3 for each counted entry and appends it. Then fills the
			// existing speed object from the bytes that follow.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) { 
				Vec3 _v_;
				_v_ = new Vec3(); _v_.unmarshal(_os_);
				pos.Add(_v_);
			}
			speed.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsDirectionalRocket) {
				CsDirectionalRocket _o_ = (CsDirectionalRocket)_o1_;
				if (roleid != _o_.roleid) return false;
				if (pos != _o_.pos) return false;
				if (!speed.Equals(_o_.speed)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roleid;
			_h_ += pos.GetHashCode();
			_h_ += speed.GetHashCode();
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(pos).Append(",");
			_sb_.Append(speed).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new CsDirectionalRocket(); }
        }

	}

	 
	public class CsFall : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1441953;

		/// <summary>
		/// 变量定义: 角色编号 
		/// </summary>
		public int roleid;
		/// <summary>
		/// 变量定义: 落地速度
		/// </summary>
		public float speed;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CsFall() {
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_roleid_">角色编号</param>
		/// <param name="_speed_">落地速度</param>
		public CsFall(int _roleid_,float _speed_) {
			roleid = _roleid_;
			speed = _speed_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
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
			_os_.marshal(roleid);
			// speed is written as a float, and unmarshal reads it with unmarshal_float so the
			// field widths match.
			_os_.marshal(speed);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid = _os_.unmarshal_int();
			speed = _os_.unmarshal_float();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsFall) {
				CsFall _o_ = (CsFall)_o1_;
				if (roleid != _o_.roleid) return false;
				// Speeds compare exactly, with no tolerance.
				if (speed != _o_.speed) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += roleid;
			// The cast truncates toward zero, so speeds 2.9f and 2.1f both add 2 and give the same
			// hash.
			_h_ += (int)speed;
			return _h_;
		}

		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(speed).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

        public class Factory : IFactory { 
            public xio.Protocol Create() { return new CsFall(); }
        }

	}

	 
	public class CsFillAmmo : xio.Protocol { 
		/// <summary>
		/// 类型定义: 协议的编号
		/// </summary>
		public const int PROTOCOL_TYPE = 1442004;

		/// <summary>
		/// 变量定义: 0-开始补；1-停止补 
		/// </summary>
		public int oper;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CsFillAmmo() {
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="_oper_">0-开始补；1-停止补</param>
		public CsFillAmmo(int _oper_) {
			oper = _oper_;
		}




		/// <summary>
		/// 处理协议过程
		/// </summary>
		protected override void process() {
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
			// oper is the only field on the wire; any int is accepted, because _validator_ always
			// returns true.
			_os_.marshal(oper);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			oper = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsFillAmmo) {
				CsFillAmmo _o_ = (CsFillAmmo)_o1_;
				if (oper != _o_.oper) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += oper;
			return _h_;
		}

		/// <summary>
		/// With oper 1 the result is "(1,)"; the trailing comma follows the last value as in every
		/// ToString here.
		/// </summary>
		public override String ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(oper).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}


		public int CompareTo(CsFillAmmo _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by oper alone; 0 against 1 gives -1.
			_c_ = oper - _o_.oper;
			if (0 != _c_) return _c_;
			return _c_;
		}

        public class Factory : IFactory { 
            /// <summary>
            /// The created message has oper 0 until unmarshal sets it from the stream.
            /// </summary>
            public xio.Protocol Create() { return new CsFillAmmo(); }
        }

	}
}
