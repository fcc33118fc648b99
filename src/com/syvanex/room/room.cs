/*
 * Defines three wire records, each able to write itself to an OctetsStream and rebuild itself from
 * one in the same field order. GunPartsInfo holds a list of part ids. PlayerGunPartsInfo maps an
 * int key to a GunPartsInfo and nests that object's serialization inside its own. RoomInfo holds
 * fixed room settings plus bit flags and named mode, line and side values. Collections are sent as
 * a compact count followed by their elements, and reading appends to the collection the object
 * already holds.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace com.syvanex.room{

//某类枪现在使用中的所有配件
public class GunPartsInfo: com.syvanex.io.Marshal
{
	//配件id列表
	public System.Collections.Generic.List<int> partids;
	/// <summary>
	/// The default constructor creates an empty list because unmarshal only calls Add on partids
	/// and would throw on a null list.
	/// </summary>
	public GunPartsInfo()
	{
		//序列化的初始化
		this.partids = new System.Collections.Generic.List<int>();
	}

	//构造函数 partids:配件id列表 
	public GunPartsInfo(System.Collections.Generic.List<int> _partids_)
	{
		// Keeps the caller's list object itself, so later changes to that list show through this
		// object and the other way round.
		this.partids = _partids_;
	}


	public bool _validator_()
	{
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		// The count goes first through compact_uint32 so the reader knows how many ints follow;
		// three parts give the count 3 and then three ints.
		_os_.compact_uint32(this.partids.Count);
		foreach (int _v in this.partids)
		{
			_os_.marshal(_v);
		}
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		// Reads the count, then that many ints, appending to the existing list. An object that
		// already holds ids ends up with its old ids followed by the ones read.
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
		{
			int _v;
			_v = _os_.unmarshal_int();
			this.partids.Add(_v);
		}
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is GunPartsInfo){
			GunPartsInfo _o_ = (GunPartsInfo)_o1_;
			// List<int> does not override Equals, so this is a reference comparison: two instances
			// are equal only when they share the same list object. GetHashCode and ToString below
			// likewise use the list's reference-based hash and its type name.
			if (!this.partids.Equals(_o_.partids)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.partids.GetHashCode();
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.partids).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}


//某个玩家选中配件信息
public class PlayerGunPartsInfo: com.syvanex.io.Marshal
{
	//枪->配件id列表
	public System.Collections.Generic.Dictionary<int , GunPartsInfo> gunparts;
	public PlayerGunPartsInfo()
	{
		//序列化的初始化
		this.gunparts = new System.Collections.Generic.Dictionary<int , GunPartsInfo>();
	}

	//构造函数 gunparts:枪->配件id列表 
	public PlayerGunPartsInfo(System.Collections.Generic.Dictionary<int , GunPartsInfo> _gunparts_)
	{
		this.gunparts = _gunparts_;
	}


	public bool _validator_()
	{
		// Valid only if every nested GunPartsInfo validates; an empty map is valid.
		foreach (KeyValuePair<int, GunPartsInfo> _kv in this.gunparts)
		{
			if (!_kv.Value._validator_()) return false;
		}
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		// After the entry count, each entry is written as its int key followed by the nested
		// value's own marshal output. The cast selects the overload that takes a Marshal.
		_os_.compact_uint32(this.gunparts.Count);
		foreach (KeyValuePair<int, GunPartsInfo> _kv in this.gunparts)
		{
			_os_.marshal(_kv.Key);
			_os_.marshal((com.syvanex.io.Marshal)_kv.Value);
		}
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
		{
			int _k1_;
			_k1_ = _os_.unmarshal_int();
			// A new GunPartsInfo per entry gives each nested unmarshal its own empty list to fill,
			// so entries neither share nor accumulate part ids.
			GunPartsInfo _v2_ = new GunPartsInfo();
			_v2_.unmarshal(_os_);
			// Dictionary.Add throws an ArgumentException if the stream repeats a key or the key is
			// already present in this map.
			this.gunparts.Add(_k1_, _v2_);
		}
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is PlayerGunPartsInfo){
			PlayerGunPartsInfo _o_ = (PlayerGunPartsInfo)_o1_;
			// Dictionary also keeps reference equality, so this matches only the very same map
			// object.
			if (!this.gunparts.Equals(_o_.gunparts)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.gunparts.GetHashCode();
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.gunparts).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}


//房间信息
public class RoomInfo: com.syvanex.io.Marshal
{
	//混战模式
	public const int MODE_KILLMATCH = 4;
	//团队模式
	public const int MODE_TEAMMATCH = 1;
	//歼灭模式
	public const int MODE_ANNIHILATION = 3;
	//爆破模式
	public const int MODE_DEMOLITION = 2;
	//占领模式
	public const int MODE_OCCUPY = 7;
	//生化模式
	public const int MODE_BIOCHEMISTRY = 8;
	//暗夜模式
	public const int MODE_DARK = 9;
	//夺旗模式
	public const int MODE_FLAGMODE = 5;
	//抢点模式
	public const int MODE_CAPTURE = 6;
	//终极模式
	public const int MODE_TERMINATOR = 10;
	//道具模式
	public const int MODE_PROPS = 11;
	//末世求生
	public const int MODE_PVE_SURVIVIAL = 12;
	//玻璃模式
	public const int MODE_GLASS = 13;
	//幽灵模式
	public const int MODE_GHOST = 14;
	//无尽模式
	public const int MODE_PVE_ENDLESS = 15;
	//躲藏模式
	public const int MODE_HIDE = 16;
	//减负模式
	public const int MODE_WEIGHTLOSS = 17;
	//屠城模式
	public const int MODE_SLAUGHTER = 18;
	//跨服三国
	public const int MODE_CHAMPIONCUP_TEAM = 20;
	//跨服单挑
	public const int MODE_CHAMPIONCUP_SOLO = 21;
	//跑酷模式
	public const int MODE_PARKOUR = 22;
	//兔巴哥模式
	public const int MODE_BIGHEAD = 23;
	//闪电模式
	public const int MODE_FREEFIRE = 24;
	//团队2代
	public const int MODE_TEAM2ND = 25;
	//是否公开房间
	public const int FLAG_PUBLIC = 1;
	//是否允许比赛中加入
	public const int FLAG_JOINABLE_WHILE_PLAYING = 2;
	//是否自动平衡
	public const int FLAG_AUTOBANLENCED = 4;
	//是否自动瞄准
	public const int FLAG_AUTOAIM = 8;
	//是否密码房
	public const int FLAG_PASSWORD = 16;
	//旁观时间限制
	public const int FLAG_WATCH_LIMIT = 32;
	//PVE自己通关
	public const int FLAG_PVEINDEPENDDENCE = 64;
	//快速开始
	public const int FLAG_QUICKSTART = 128;
	//帮派战大厅
	public const int LINE_SOCIETY = 513;
	//联赛大厅
	public const int LINE_LEAGUE = 514;
	//跨服大厅
	public const int LINE_CROSS = 515;
	//PVE大厅
	public const int LINE_PVE = 516;
	//周末锦标赛
	public const int LINE_CHAMPIONCUP = 517;
	//警察方
	public const int SIDE_POLISE = 1;
	//匪徒方
	public const int SIDE_TERRIST = 2;
	//任意方
	public const int SIDE_ALL = 4;
	//场景id
	public int levelid;
	//地图id
	public int mapid;
	//游戏模式
	public int gamemode;
	//武器装备限制表id
	public int equiplimitid;
	//玩家上限
	public int playerlimits;
	//标记
	public int flags;
	//标题
	public string title;
	public RoomInfo()
	{
		title = string.Empty;
	}

	//构造函数 levelid:场景id mapid:地图id gamemode:游戏模式 equiplimitid:武器装备限制表id playerlimits:玩家上限 flags:标记 title:标题 
	public RoomInfo(int _levelid_, int _mapid_, int _gamemode_, int _equiplimitid_, int _playerlimits_, int _flags_, string _title_)
	{
		this.levelid = _levelid_;
		this.mapid = _mapid_;
		this.gamemode = _gamemode_;
		this.equiplimitid = _equiplimitid_;
		this.playerlimits = _playerlimits_;
		this.flags = _flags_;
		this.title = _title_;
	}


	public bool _validator_()
	{
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.levelid);
		_os_.marshal(this.mapid);
		_os_.marshal(this.gamemode);
		_os_.marshal(this.equiplimitid);
		_os_.marshal(this.playerlimits);
		// flags is a bit set in which each FLAG_ constant is a distinct power of two. For example,
		// 17 means FLAG_PUBLIC (1) plus FLAG_PASSWORD (16), and a single flag can be tested with
		// (flags & FLAG_PASSWORD) != 0.
		_os_.marshal(this.flags);
		_os_.marshal(this.title, "utf-16");
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		this.levelid = _os_.unmarshal_int();
		this.mapid = _os_.unmarshal_int();
		this.gamemode = _os_.unmarshal_int();
		this.equiplimitid = _os_.unmarshal_int();
		this.playerlimits = _os_.unmarshal_int();
		this.flags = _os_.unmarshal_int();
		this.title = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is RoomInfo){
			RoomInfo _o_ = (RoomInfo)_o1_;
			if (this.levelid != _o_.levelid) return false;
			if (this.mapid != _o_.mapid) return false;
			if (this.gamemode != _o_.gamemode) return false;
			if (this.equiplimitid != _o_.equiplimitid) return false;
			if (this.playerlimits != _o_.playerlimits) return false;
			if (this.flags != _o_.flags) return false;
			if (!this.title.Equals(_o_.title)) return false;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Sums the six ints and the title's hash, so field order does not affect the result. With
	/// everything else equal, levelid 1 and mapid 2 hash the same as levelid 2 and mapid 1.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.levelid;
		_h_ += this.mapid;
		_h_ += this.gamemode;
		_h_ += this.equiplimitid;
		_h_ += this.playerlimits;
		_h_ += this.flags;
		_h_ += this.title.GetHashCode();
		return _h_;
	}
	/// <summary>
	/// A room built as (1, 2, 4, 0, 8, 17, "abc") prints as "(1,2,4,0,8,17,T3,)", showing only the
	/// title's length.
	/// </summary>
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.levelid).Append(",");
		_sb_.Append(this.mapid).Append(",");
		_sb_.Append(this.gamemode).Append(",");
		_sb_.Append(this.equiplimitid).Append(",");
		_sb_.Append(this.playerlimits).Append(",");
		_sb_.Append(this.flags).Append(",");
		_sb_.Append("T").Append(this.title.Length).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}



}
