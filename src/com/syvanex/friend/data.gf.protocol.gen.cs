/*
 * Defines two small records that travel through OctetsStream: BasicInfo, a rank, exp, name and
 * icon that RoomStatus nests as its owner, and FightInfo, a fight type and level id with a total
 * ordering. Both write and read their fields in declaration order and compare, hash and print them
 * field by field.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.friend {
public class BasicInfo : Marshal  {
	public int rank;
	public int exp;
	public string name;
	public int iconid;

	// constructor
	public BasicInfo () {
		// The default constructor sets name to empty while the ints stay 0; unmarshal replaces all
		// four fields.
		this.name = String.Empty;
	}

	public BasicInfo(int _rank_, int _exp_, string _name_, int _iconid_) {
		this.rank=_rank_;
		this.exp=_exp_;
		this.name=_name_;
		this.iconid=_iconid_;
	}

	// validator
	public bool _validator_() {
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(this.rank);
		_os_.marshal(this.exp);
		_os_.marshal(this.name, "utf-16");
		_os_.marshal(this.iconid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.rank = _os_.unmarshal_int();
		this.exp = _os_.unmarshal_int();
		this.name = _os_.unmarshal_String("utf-16");
		this.iconid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is BasicInfo) {
			BasicInfo _o_ = (BasicInfo)_o1_;
			if (this.rank != _o_.rank) return false;
			if (this.exp != _o_.exp) return false;
			if (!this.name.Equals(_o_.name)) return false;
			if (this.iconid != _o_.iconid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.rank;
		_h_ += this.exp;
		_h_ += this.name.GetHashCode();
		_h_ += this.iconid;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.rank).Append(",");
		_sb_.Append(this.exp).Append(",");
		// The name is printed only as T plus its length.
		_sb_.Append("T").Append(this.name.Length).Append(",");
		_sb_.Append(this.iconid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
}

} // end namespace com.syvanex.friend

namespace com.syvanex.friend {
public class FightInfo : Marshal ,System.IComparable<FightInfo> {
	/// <summary>
	/// TYPE_ROOM and TYPE_RANK have the same values, 1 and 2, as the constants of the same names on
	/// FightPoint; the other eight exist only here.
	/// </summary>
	public const int TYPE_NONE = 0;
	public const int TYPE_ROOM = 1;
	public const int TYPE_RANK = 2;
	public const int TYPE_ROBOT = 3;
	public const int TYPE_RANGE = 4;
	public const int TYPE_RACE = 5;
	public const int TYPE_LEAGUE = 6;
	public const int TYPE_CROSS = 7;
	public const int TYPE_CHAMPIONCUP = 8;
	public const int TYPE_CROSSROOM = 9;
	public int fighttype;
	public int levelid;

	// constructor
	public FightInfo () {
	}

	public FightInfo(int _fighttype_, int _levelid_) {
		this.fighttype=_fighttype_;
		this.levelid=_levelid_;
	}

	// validator
	public bool _validator_() {
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(this.fighttype);
		_os_.marshal(this.levelid);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		this.fighttype = _os_.unmarshal_int();
		this.levelid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) {
			return true;
		} else if (_o1_ is FightInfo) {
			FightInfo _o_ = (FightInfo)_o1_;
			if (this.fighttype != _o_.fighttype) return false;
			if (this.levelid != _o_.levelid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += this.fighttype;
		_h_ += this.levelid;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.fighttype).Append(",");
		_sb_.Append(this.levelid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by fighttype and then levelid; type 2 level 1 against type 1 level 9 returns 1, since
	/// the type difference decides before the level is looked at.
	/// </summary>
	public int CompareTo(FightInfo _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.fighttype - _o_.fighttype;
		if (0 != _c_) return _c_;
		_c_ = this.levelid - _o_.levelid;
		if (0 != _c_) return _c_;
		return _c_;
	}
}

} // end namespace com.syvanex.friend
