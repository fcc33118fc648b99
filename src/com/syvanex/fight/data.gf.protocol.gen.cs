/*
 * Defines the fight records that travel through OctetsStream: champion cup pairings and per-member
 * cup records, fight points, fight results with and without medal counts, player info, ranking
 * entries and room status. Each class writes its fields with marshal and reads them back with
 * unmarshal in the same fixed order, so the two methods must change together and both ends of the
 * stream must agree on that order. Maps go on the wire as a compact count followed by key/value
 * pairs and strings as UTF-16. Nested records are written through the stream and read back by
 * calling their own unmarshal on an instance the default constructor already made. Equals,
 * GetHashCode and ToString work field by field, and FightPoint and FightResultInfo also order
 * themselves field by field through CompareTo.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight {
/// <summary>
/// Holds one champion cup pairing of two captains, side a and side b, each with a name, id and
/// icon, plus wincaptainid.
/// </summary>
public class ChampionCupMatchPairInfo : Marshal  {
	public string acaptain;
	public string bcaptain;
	public int acaptainid;
	public int bcaptainid;
	public int acaptainicon;
	public int bcaptainicon;
	public int wincaptainid;	// -1表示还没决出胜负.不包括平局情况.

	// constructor
	public ChampionCupMatchPairInfo () {
		// The default constructor sets both names to empty so Equals, GetHashCode and ToString,
		// which call methods on them, can run before unmarshal fills them; the ints stay 0, so
		// wincaptainid starts at 0, not -1.
		this.acaptain = String.Empty;
		this.bcaptain = String.Empty;
	}

	public ChampionCupMatchPairInfo(string _acaptain_, string _bcaptain_, int _acaptainid_, int _bcaptainid_, int _acaptainicon_, int _bcaptainicon_, int _wincaptainid_) {
		this.acaptain=_acaptain_;
		this.bcaptain=_bcaptain_;
		this.acaptainid=_acaptainid_;
		this.bcaptainid=_bcaptainid_;
		this.acaptainicon=_acaptainicon_;
		this.bcaptainicon=_bcaptainicon_;
		this.wincaptainid=_wincaptainid_;
	}

	// validator
	public bool _validator_() {
		return true;
	}

	/// <summary>
	/// Writes both names as UTF-16 strings, then the five ints in declaration order. unmarshal
	/// reads them back in exactly this order, so adding, removing or reordering a field here needs
	/// the same change there and on the other end of the stream.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(this.acaptain, "utf-16");
		_os_.marshal(this.bcaptain, "utf-16");
		_os_.marshal(this.acaptainid);
		_os_.marshal(this.bcaptainid);
		_os_.marshal(this.acaptainicon);
		_os_.marshal(this.bcaptainicon);
		_os_.marshal(this.wincaptainid);
		return _os_;
	}

	/// <summary>
	/// Overwrites every field from the stream in the order marshal wrote them and returns the same
	/// stream so calls can be chained.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.acaptain = _os_.unmarshal_String("utf-16");
		this.bcaptain = _os_.unmarshal_String("utf-16");
		this.acaptainid = _os_.unmarshal_int();
		this.bcaptainid = _os_.unmarshal_int();
		this.acaptainicon = _os_.unmarshal_int();
		this.bcaptainicon = _os_.unmarshal_int();
		this.wincaptainid = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// Value equality over all seven fields; the names are compared with string.Equals, which is
	/// case-sensitive and ordinal.
	/// </summary>
	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is ChampionCupMatchPairInfo) {
			ChampionCupMatchPairInfo _o_ = (ChampionCupMatchPairInfo)_o1_;
			if (!this.acaptain.Equals(_o_.acaptain)) return false;
			if (!this.bcaptain.Equals(_o_.bcaptain)) return false;
			if (this.acaptainid != _o_.acaptainid) return false;
			if (this.bcaptainid != _o_.bcaptainid) return false;
			if (this.acaptainicon != _o_.acaptainicon) return false;
			if (this.bcaptainicon != _o_.bcaptainicon) return false;
			if (this.wincaptainid != _o_.wincaptainid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the field hashes, so captain ids 3 and 5 contribute the same as 5 and 3; swapping sides
	/// a and b leaves the hash unchanged while Equals still tells the two apart.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.acaptain.GetHashCode();
		_h_ += this.bcaptain.GetHashCode();
		_h_ += this.acaptainid;
		_h_ += this.bcaptainid;
		_h_ += this.acaptainicon;
		_h_ += this.bcaptainicon;
		_h_ += this.wincaptainid;
		return _h_;
	}

	/// <summary>
	/// Prints each name only as T followed by its length, so a four-character name shows as T4,
	/// then the ints, each followed by a comma, including the last one before the closing
	/// parenthesis.
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append("T").Append(this.acaptain.Length).Append(",");
		_sb_.Append("T").Append(this.bcaptain.Length).Append(",");
		_sb_.Append(this.acaptainid).Append(",");
		_sb_.Append(this.bcaptainid).Append(",");
		_sb_.Append(this.acaptainicon).Append(",");
		_sb_.Append(this.bcaptainicon).Append(",");
		_sb_.Append(this.wincaptainid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
}

} // end namespace com.syvanex.fight

namespace com.syvanex.fight {
/// <summary>
/// Holds one member's champion cup record: server, the cupnum map, name, id, icon, viplevel and the
/// two kill counts.
/// </summary>
public class ChampionCupSelfFightDetail : Marshal  {
	public int serverid;
	public System.Collections.Generic.Dictionary<int, /*int*/int> cupnum;	// 那个轮次的战斗在哪个对决中取得胜利.
	public string membername;
	public int memberid;
	public int membericon;
	public int viplevel;
	public int killnum;	// 击杀数
	public int sumkillnum;	// 目前总击杀数

	// constructor
	public ChampionCupSelfFightDetail () {
		// The default constructor creates an empty cupnum map and an empty name; unmarshal adds
		// into this map and does not clear it first.
		this.cupnum = new System.Collections.Generic.Dictionary<int, /*int*/int>();
		this.membername = String.Empty;
	}

	public ChampionCupSelfFightDetail(int _serverid_, System.Collections.Generic.Dictionary<int, /*int*/int> _cupnum_, string _membername_, int _memberid_, int _membericon_, int _viplevel_, int _killnum_, int _sumkillnum_) {
		this.serverid=_serverid_;
		this.cupnum=_cupnum_;
		this.membername=_membername_;
		this.memberid=_memberid_;
		this.membericon=_membericon_;
		this.viplevel=_viplevel_;
		this.killnum=_killnum_;
		this.sumkillnum=_sumkillnum_;
	}

	// validator
	public bool _validator_() {
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(this.serverid);
		// The map is written as a compact count and then each key and value as ints; a map {1:2,
		// 3:1} becomes count 2 followed by 1, 2, 3, 1, in whatever order the dictionary
		// enumerates.
		_os_.compact_uint32(this.cupnum.Count);
		foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in this.cupnum) {
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		// The name follows the map, so a reader must consume all map pairs before it reaches the
		// UTF-16 name.
		_os_.marshal(this.membername, "utf-16");
		_os_.marshal(this.memberid);
		_os_.marshal(this.membericon);
		_os_.marshal(this.viplevel);
		_os_.marshal(this.killnum);
		_os_.marshal(this.sumkillnum);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.serverid = _os_.unmarshal_int();
		// Reads the count first and loops that many times; a count of 0 leaves the map as it was.
		// Dictionary.Add throws if a key repeats, either within the stream or against an entry
		// already in the map.
		for (int _s_ = _os_.uncompact_uint32(); _s_ > 0; --_s_) {
			int _k_=_os_.unmarshal_int();
			int _v_=_os_.unmarshal_int();
			this.cupnum.Add(_k_, _v_);
		}
		this.membername = _os_.unmarshal_String("utf-16");
		this.memberid = _os_.unmarshal_int();
		this.membericon = _os_.unmarshal_int();
		this.viplevel = _os_.unmarshal_int();
		this.killnum = _os_.unmarshal_int();
		this.sumkillnum = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is ChampionCupSelfFightDetail) {
			ChampionCupSelfFightDetail _o_ = (ChampionCupSelfFightDetail)_o1_;
			if (this.serverid != _o_.serverid) return false;
			if (!this.cupnum.Equals(_o_.cupnum)) return false;
			if (!this.membername.Equals(_o_.membername)) return false;
			if (this.memberid != _o_.memberid) return false;
			if (this.membericon != _o_.membericon) return false;
			if (this.viplevel != _o_.viplevel) return false;
			if (this.killnum != _o_.killnum) return false;
			if (this.sumkillnum != _o_.sumkillnum) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.serverid;
		_h_ += this.cupnum.GetHashCode();
		_h_ += this.membername.GetHashCode();
		_h_ += this.memberid;
		_h_ += this.membericon;
		_h_ += this.viplevel;
		_h_ += this.killnum;
		_h_ += this.sumkillnum;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.serverid).Append(",");
		_sb_.Append(this.cupnum).Append(",");
		_sb_.Append("T").Append(this.membername.Length).Append(",");
		_sb_.Append(this.memberid).Append(",");
		_sb_.Append(this.membericon).Append(",");
		_sb_.Append(this.viplevel).Append(",");
		_sb_.Append(this.killnum).Append(",");
		_sb_.Append(this.sumkillnum).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
}

} // end namespace com.syvanex.fight

namespace com.syvanex.fight {
/// <summary>
/// Pairs a fight type, one of the TYPE_ constants, with a point value, and is ordered by type and
/// then by points.
/// </summary>
public class FightPoint : Marshal ,System.IComparable<FightPoint> {
	/// <summary>
	/// The three type constants are plain ints stored in fighttype; nothing in this class checks
	/// that fighttype holds one of them.
	/// </summary>
	public const int TYPE_SINGLE = 0;
	public const int TYPE_ROOM = 1;
	public const int TYPE_RANK = 2;
	public int fighttype;	// 战斗类型
	public int point;	// 增加多少分

	// constructor
	public FightPoint () {
	}

	public FightPoint(int _fighttype_, int _point_) {
		this.fighttype=_fighttype_;
		this.point=_point_;
	}

	// validator
	public bool _validator_() {
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(this.fighttype);
		_os_.marshal(this.point);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.fighttype = _os_.unmarshal_int();
		this.point = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// Equal exactly when both ints match, the same fields CompareTo looks at, so equal objects
	/// compare as 0.
	/// </summary>
	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is FightPoint) {
			FightPoint _o_ = (FightPoint)_o1_;
			if (this.fighttype != _o_.fighttype) return false;
			if (this.point != _o_.point) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the two fields, so (1,5) and (2,4) both hash to 6; Equals still separates them.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.fighttype;
		_h_ += this.point;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.fighttype).Append(",");
		_sb_.Append(this.point).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Returns the fighttype difference if it is nonzero, otherwise the point difference; for (1,5)
	/// against (1,3) the types tie and the result is 2, so the first sorts after the second. The
	/// same instance returns 0 at once.
	/// </summary>
	public int CompareTo(FightPoint _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.fighttype - _o_.fighttype;
		if (0 != _c_) return _c_;
		_c_ = this.point - _o_.point;
		if (0 != _c_) return _c_;
		return _c_;
	}
}

} // end namespace com.syvanex.fight

namespace com.syvanex.fight {
/// <summary>
/// Holds a fight result as five ints that are marshalled, compared and ordered in declaration
/// order.
/// </summary>
public class FightResultInfo : Marshal ,System.IComparable<FightResultInfo> {
	public int diecount;	// 死亡
	public int killcount;	// 击杀
	public int starscore;	// 星星数
	public int side;
	public int equipbeststar;	// 最大装备星级

	// constructor
	public FightResultInfo () {
	}

	public FightResultInfo(int _diecount_, int _killcount_, int _starscore_, int _side_, int _equipbeststar_) {
		this.diecount=_diecount_;
		this.killcount=_killcount_;
		this.starscore=_starscore_;
		this.side=_side_;
		this.equipbeststar=_equipbeststar_;
	}

	// validator
	public bool _validator_() {
		return true;
	}

	/// <summary>
	/// Five ints in declaration order; unmarshal must read the same order.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(this.diecount);
		_os_.marshal(this.killcount);
		_os_.marshal(this.starscore);
		_os_.marshal(this.side);
		_os_.marshal(this.equipbeststar);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.diecount = _os_.unmarshal_int();
		this.killcount = _os_.unmarshal_int();
		this.starscore = _os_.unmarshal_int();
		this.side = _os_.unmarshal_int();
		this.equipbeststar = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// Equal exactly when all five ints match, the same fields CompareTo walks through, so equal
	/// objects compare as 0.
	/// </summary>
	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is FightResultInfo) {
			FightResultInfo _o_ = (FightResultInfo)_o1_;
			if (this.diecount != _o_.diecount) return false;
			if (this.killcount != _o_.killcount) return false;
			if (this.starscore != _o_.starscore) return false;
			if (this.side != _o_.side) return false;
			if (this.equipbeststar != _o_.equipbeststar) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.diecount;
		_h_ += this.killcount;
		_h_ += this.starscore;
		_h_ += this.side;
		_h_ += this.equipbeststar;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.diecount).Append(",");
		_sb_.Append(this.killcount).Append(",");
		_sb_.Append(this.starscore).Append(",");
		_sb_.Append(this.side).Append(",");
		_sb_.Append(this.equipbeststar).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by diecount, then killcount, starscore, side and equipbeststar, each by subtraction;
	/// two results with equal deaths and kills but stars 3 and 1 compare as 2. In an ascending sort
	/// fewer deaths come first, and ties fall through to the next field.
	/// </summary>
	public int CompareTo(FightResultInfo _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.diecount - _o_.diecount;
		if (0 != _c_) return _c_;
		_c_ = this.killcount - _o_.killcount;
		if (0 != _c_) return _c_;
		_c_ = this.starscore - _o_.starscore;
		if (0 != _c_) return _c_;
		_c_ = this.side - _o_.side;
		if (0 != _c_) return _c_;
		_c_ = this.equipbeststar - _o_.equipbeststar;
		if (0 != _c_) return _c_;
		return _c_;
	}
}

} // end namespace com.syvanex.fight

namespace com.syvanex.fight {
/// <summary>
/// Carries the same five ints as FightResultInfo in the same wire order, followed by the hidemedals
/// map; unlike FightResultInfo it has no ordering.
/// </summary>
public class HideFightResultInfo : Marshal  {
	public int diecount;	// 死亡
	public int killcount;	// 击杀
	public int starscore;	// 星星数
	public int side;
	public int equipbeststar;	// 最大装备星级
	public System.Collections.Generic.Dictionary<int, /*int*/int> hidemedals;	// 用的勋章id,用的条数

	// constructor
	public HideFightResultInfo () {
		// The map is created here because unmarshal adds into it rather than replacing it.
		this.hidemedals = new System.Collections.Generic.Dictionary<int, /*int*/int>();
	}

	public HideFightResultInfo(int _diecount_, int _killcount_, int _starscore_, int _side_, int _equipbeststar_, System.Collections.Generic.Dictionary<int, /*int*/int> _hidemedals_) {
		this.diecount=_diecount_;
		this.killcount=_killcount_;
		this.starscore=_starscore_;
		this.side=_side_;
		this.equipbeststar=_equipbeststar_;
		this.hidemedals=_hidemedals_;
	}

	// validator
	public bool _validator_() {
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(this.diecount);
		_os_.marshal(this.killcount);
		_os_.marshal(this.starscore);
		_os_.marshal(this.side);
		_os_.marshal(this.equipbeststar);
		// After the five ints the map follows as a compact count and int pairs, so the start of
		// this record's encoding is laid out the same as a FightResultInfo.
		_os_.compact_uint32(this.hidemedals.Count);
		foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in this.hidemedals) {
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.diecount = _os_.unmarshal_int();
		this.killcount = _os_.unmarshal_int();
		this.starscore = _os_.unmarshal_int();
		this.side = _os_.unmarshal_int();
		this.equipbeststar = _os_.unmarshal_int();
		// Reads into the map made by the default constructor; a repeated key makes Dictionary.Add
		// throw.
		for (int _s_ = _os_.uncompact_uint32(); _s_ > 0; --_s_) {
			int _k_=_os_.unmarshal_int();
			int _v_=_os_.unmarshal_int();
			this.hidemedals.Add(_k_, _v_);
		}
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is HideFightResultInfo) {
			HideFightResultInfo _o_ = (HideFightResultInfo)_o1_;
			if (this.diecount != _o_.diecount) return false;
			if (this.killcount != _o_.killcount) return false;
			if (this.starscore != _o_.starscore) return false;
			if (this.side != _o_.side) return false;
			if (this.equipbeststar != _o_.equipbeststar) return false;
			if (!this.hidemedals.Equals(_o_.hidemedals)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.diecount;
		_h_ += this.killcount;
		_h_ += this.starscore;
		_h_ += this.side;
		_h_ += this.equipbeststar;
		_h_ += this.hidemedals.GetHashCode();
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.diecount).Append(",");
		_sb_.Append(this.killcount).Append(",");
		_sb_.Append(this.starscore).Append(",");
		_sb_.Append(this.side).Append(",");
		_sb_.Append(this.equipbeststar).Append(",");
		_sb_.Append(this.hidemedals).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
}

} // end namespace com.syvanex.fight

namespace com.syvanex.fight {
/// <summary>
/// Describes a player in a fight: the nested Property, the subjoins map of SubjoinMap records keyed
/// by int, flags, side, serverid and rankpoint.
/// </summary>
public class PlayerInfo : Marshal  {
	/// <summary>
	/// READY, INVITEBLE and INGAME are 1, 2 and 4, distinct bits, so they can be OR-ed into flags
	/// and tested with a bitwise AND; a flags value of 5 would hold READY and INGAME.
	/// </summary>
	public const int READY = 1;
	public const int INVITEBLE = 2;
	public const int INGAME = 4;
	public com.syvanex.user.Property prop;
	public System.Collections.Generic.Dictionary<int, /*int*/com.syvanex.equip.SubjoinMap> subjoins;	// 附属属性
	public int flags;
	public int side;
	public int serverid;
	public int rankpoint;

	// constructor
	public PlayerInfo () {
		// The default constructor creates the nested prop and an empty subjoins map, because
		// unmarshal reads into these existing objects instead of replacing them.
		this.prop = new com.syvanex.user.Property();
		this.subjoins = new System.Collections.Generic.Dictionary<int, /*int*/com.syvanex.equip.SubjoinMap>();
	}

	public PlayerInfo(com.syvanex.user.Property _prop_, System.Collections.Generic.Dictionary<int, /*int*/com.syvanex.equip.SubjoinMap> _subjoins_, int _flags_, int _side_, int _serverid_, int _rankpoint_) {
		this.prop=_prop_;
		this.subjoins=_subjoins_;
		this.flags=_flags_;
		this.side=_side_;
		this.serverid=_serverid_;
		this.rankpoint=_rankpoint_;
	}

	// validator
	public bool _validator_() {
		// Fails if prop fails its own check or if any SubjoinMap value does, stopping at the first
		// failure; an empty map passes.
		if (!this.prop._validator_()) return false;
		foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.equip.SubjoinMap> _e_ in this.subjoins) {
			if (!_e_.Value._validator_()) return false;
		}
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		// Writes prop through the stream, then the map as a compact count and, for each entry, an
		// int key followed by its SubjoinMap, then the four ints.
		_os_.marshal(this.prop);
		_os_.compact_uint32(this.subjoins.Count);
		foreach (System.Collections.Generic.KeyValuePair<int, com.syvanex.equip.SubjoinMap> _e_ in this.subjoins) {
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		_os_.marshal(this.flags);
		_os_.marshal(this.side);
		_os_.marshal(this.serverid);
		_os_.marshal(this.rankpoint);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.prop.unmarshal(_os_);
		// Each value gets a fresh SubjoinMap that reads itself from the stream before it is added
		// under its key; a repeated key makes Add throw.
		for (int _s_ = _os_.uncompact_uint32(); _s_ > 0; --_s_) {
			int _k_=_os_.unmarshal_int();
			com.syvanex.equip.SubjoinMap _v_=new com.syvanex.equip.SubjoinMap();
			_v_.unmarshal(_os_);
			this.subjoins.Add(_k_, _v_);
		}
		this.flags = _os_.unmarshal_int();
		this.side = _os_.unmarshal_int();
		this.serverid = _os_.unmarshal_int();
		this.rankpoint = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is PlayerInfo) {
			PlayerInfo _o_ = (PlayerInfo)_o1_;
			if (!this.prop.Equals(_o_.prop)) return false;
			if (!this.subjoins.Equals(_o_.subjoins)) return false;
			if (this.flags != _o_.flags) return false;
			if (this.side != _o_.side) return false;
			if (this.serverid != _o_.serverid) return false;
			if (this.rankpoint != _o_.rankpoint) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.prop.GetHashCode();
		_h_ += this.subjoins.GetHashCode();
		_h_ += this.flags;
		_h_ += this.side;
		_h_ += this.serverid;
		_h_ += this.rankpoint;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.prop).Append(",");
		_sb_.Append(this.subjoins).Append(",");
		_sb_.Append(this.flags).Append(",");
		_sb_.Append(this.side).Append(",");
		_sb_.Append(this.serverid).Append(",");
		_sb_.Append(this.rankpoint).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
}

} // end namespace com.syvanex.fight

namespace com.syvanex.fight {
/// <summary>
/// A ranking list entry carrying two maps of the same int-to-int shape, medals and medalsshow,
/// which are written and read one after the other.
/// </summary>
public class RankPlayerInfo : Marshal  {
	public int roleid;	// 玩家的角色ID。如果是系统NPC，则是个负数
	public int rank;	// 玩家的排名，从1开始
	public string name;	// 玩家的名字
	public int iconid;	// 玩家的形象ID
	public System.Collections.Generic.Dictionary<int, /*medalid*/int> medals;	// 勋章, 数量
	public System.Collections.Generic.Dictionary<int, /*medalid*/int> medalsshow;	// 勋章, 数量
	public int vipstatus;	// 会员状态
	public int inviteble;	// 是否可以邀请战斗
	public int monthcard;	// 月卡剩余天数
	public int rankpoint;

	// constructor
	public RankPlayerInfo () {
		// Name and both maps start empty so the hash, equality and print methods can run before
		// unmarshal, which adds into these maps.
		this.name = String.Empty;
		this.medals = new System.Collections.Generic.Dictionary<int, /*medalid*/int>();
		this.medalsshow = new System.Collections.Generic.Dictionary<int, /*medalid*/int>();
	}

	public RankPlayerInfo(int _roleid_, int _rank_, string _name_, int _iconid_, System.Collections.Generic.Dictionary<int, /*medalid*/int> _medals_, System.Collections.Generic.Dictionary<int, /*medalid*/int> _medalsshow_, int _vipstatus_, int _inviteble_, int _monthcard_, int _rankpoint_) {
		this.roleid=_roleid_;
		this.rank=_rank_;
		this.name=_name_;
		this.iconid=_iconid_;
		this.medals=_medals_;
		this.medalsshow=_medalsshow_;
		this.vipstatus=_vipstatus_;
		this.inviteble=_inviteble_;
		this.monthcard=_monthcard_;
		this.rankpoint=_rankpoint_;
	}

	// validator
	public bool _validator_() {
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(this.roleid);
		_os_.marshal(this.rank);
		_os_.marshal(this.name, "utf-16");
		_os_.marshal(this.iconid);
		// Each map is a compact count followed by int key/value pairs; medals comes before
		// medalsshow and unmarshal reads them in that order, so swapping them on one side only
		// would put each map's entries into the other.
		_os_.compact_uint32(this.medals.Count);
		foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in this.medals) {
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		_os_.compact_uint32(this.medalsshow.Count);
		foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in this.medalsshow) {
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		_os_.marshal(this.vipstatus);
		_os_.marshal(this.inviteble);
		_os_.marshal(this.monthcard);
		_os_.marshal(this.rankpoint);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.roleid = _os_.unmarshal_int();
		this.rank = _os_.unmarshal_int();
		this.name = _os_.unmarshal_String("utf-16");
		this.iconid = _os_.unmarshal_int();
		// Each loop consumes exactly the count read just before it, so the stream position after
		// the second map is where vipstatus starts.
		for (int _s_ = _os_.uncompact_uint32(); _s_ > 0; --_s_) {
			int _k_=_os_.unmarshal_int();
			int _v_=_os_.unmarshal_int();
			this.medals.Add(_k_, _v_);
		}
		for (int _s_ = _os_.uncompact_uint32(); _s_ > 0; --_s_) {
			int _k_=_os_.unmarshal_int();
			int _v_=_os_.unmarshal_int();
			this.medalsshow.Add(_k_, _v_);
		}
		this.vipstatus = _os_.unmarshal_int();
		this.inviteble = _os_.unmarshal_int();
		this.monthcard = _os_.unmarshal_int();
		this.rankpoint = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is RankPlayerInfo) {
			RankPlayerInfo _o_ = (RankPlayerInfo)_o1_;
			if (this.roleid != _o_.roleid) return false;
			if (this.rank != _o_.rank) return false;
			if (!this.name.Equals(_o_.name)) return false;
			if (this.iconid != _o_.iconid) return false;
			if (!this.medals.Equals(_o_.medals)) return false;
			if (!this.medalsshow.Equals(_o_.medalsshow)) return false;
			if (this.vipstatus != _o_.vipstatus) return false;
			if (this.inviteble != _o_.inviteble) return false;
			if (this.monthcard != _o_.monthcard) return false;
			if (this.rankpoint != _o_.rankpoint) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.roleid;
		_h_ += this.rank;
		_h_ += this.name.GetHashCode();
		_h_ += this.iconid;
		_h_ += this.medals.GetHashCode();
		_h_ += this.medalsshow.GetHashCode();
		_h_ += this.vipstatus;
		_h_ += this.inviteble;
		_h_ += this.monthcard;
		_h_ += this.rankpoint;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.roleid).Append(",");
		_sb_.Append(this.rank).Append(",");
		_sb_.Append("T").Append(this.name.Length).Append(",");
		_sb_.Append(this.iconid).Append(",");
		_sb_.Append(this.medals).Append(",");
		_sb_.Append(this.medalsshow).Append(",");
		_sb_.Append(this.vipstatus).Append(",");
		_sb_.Append(this.inviteble).Append(",");
		_sb_.Append(this.monthcard).Append(",");
		_sb_.Append(this.rankpoint).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
}

} // end namespace com.syvanex.fight

namespace com.syvanex.fight {
/// <summary>
/// Describes a room: id, status, member count, its settings as a RoomInfo and its creator as a
/// BasicInfo, nesting both records on the wire.
/// </summary>
public class RoomStatus : Marshal  {
	/// <summary>
	/// CREATED and STARTED are the two values defined for status; the class itself does not enforce
	/// them.
	/// </summary>
	public const int CREATED = 0;
	public const int STARTED = 1;
	public int roomid;	// 服务端生成的房间号
	public int status;	// 当前的状态
	public int memberscount;	// 目前的成员数量
	public com.syvanex.room.RoomInfo roominfo;	// 房间的设置
	public com.syvanex.friend.BasicInfo owner;	// 房间创建者的基础信息

	// constructor
	public RoomStatus () {
		// The nested records are created here because unmarshal reads into them in place.
		this.roominfo = new com.syvanex.room.RoomInfo();
		this.owner = new com.syvanex.friend.BasicInfo();
	}

	public RoomStatus(int _roomid_, int _status_, int _memberscount_, com.syvanex.room.RoomInfo _roominfo_, com.syvanex.friend.BasicInfo _owner_) {
		this.roomid=_roomid_;
		this.status=_status_;
		this.memberscount=_memberscount_;
		this.roominfo=_roominfo_;
		this.owner=_owner_;
	}

	// validator
	public bool _validator_() {
		// Valid only if both nested records pass their own checks, roominfo first.
		if (!this.roominfo._validator_()) return false;
		if (!this.owner._validator_()) return false;
		return true;
	}

	/// <summary>
	/// Three ints, then roominfo and owner in their own encodings; BasicInfo writes rank, exp, a
	/// UTF-16 name and iconid, so owner adds those four fields at the end.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(this.roomid);
		_os_.marshal(this.status);
		_os_.marshal(this.memberscount);
		_os_.marshal(this.roominfo);
		_os_.marshal(this.owner);
		return _os_;
	}

	/// <summary>
	/// Reads in the order marshal wrote; each nested record consumes its own bytes, so the stream
	/// position after roominfo is where owner starts.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.roomid = _os_.unmarshal_int();
		this.status = _os_.unmarshal_int();
		this.memberscount = _os_.unmarshal_int();
		this.roominfo.unmarshal(_os_);
		this.owner.unmarshal(_os_);
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is RoomStatus) {
			RoomStatus _o_ = (RoomStatus)_o1_;
			if (this.roomid != _o_.roomid) return false;
			if (this.status != _o_.status) return false;
			if (this.memberscount != _o_.memberscount) return false;
			if (!this.roominfo.Equals(_o_.roominfo)) return false;
			if (!this.owner.Equals(_o_.owner)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.roomid;
		_h_ += this.status;
		_h_ += this.memberscount;
		_h_ += this.roominfo.GetHashCode();
		_h_ += this.owner.GetHashCode();
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.roomid).Append(",");
		_sb_.Append(this.status).Append(",");
		_sb_.Append(this.memberscount).Append(",");
		_sb_.Append(this.roominfo).Append(",");
		_sb_.Append(this.owner).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
}

} // end namespace com.syvanex.fight
