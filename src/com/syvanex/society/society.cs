/*
 * Defines three wire records. The first holds a role's round count, score, name and id. The second
 * holds a score line with two ranks and a long society score. The third holds a society's long
 * score, id, two names and leader id. Each writes its fields to an OctetsStream and reads them
 * back in the same order, with long fields written as longs and read with unmarshal_long. An
 * int/long mismatch between the two sides would shift every later field. The classes also compare,
 * hash and print by all their fields, and EndlessScoreInfo orders itself field by field.
 */
using System;
using System.Text;

namespace com.syvanex.society{
//MV数据结构,用于记录与个人MV比赛相关的数据
public class EndlessRoleInfo: com.syvanex.io.Marshal
{
	//总共过的关数
	public int round;
	//当前积分
	public int score;
	//角色名字
	public string rolename;
	//角色id
	public int roleid;
	public EndlessRoleInfo()
	{
		// rolename starts empty so the members that use strings work before unmarshal fills it.
		rolename = string.Empty;
	}

	//构造函数 round:总共过的关数 score:当前积分 rolename:角色名字 roleid:角色id 
	public EndlessRoleInfo(int _round_, int _score_, string _rolename_, int _roleid_)
	{
		this.round = _round_;
		this.score = _score_;
		this.rolename = _rolename_;
		this.roleid = _roleid_;
	}


	public bool _validator_()
	{
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.round);
		_os_.marshal(this.score);
		// rolename sits between score and roleid; unmarshal reads it back at the same position
		// with the same "utf-16" name.
		_os_.marshal(this.rolename, "utf-16");
		_os_.marshal(this.roleid);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		this.round = _os_.unmarshal_int();
		this.score = _os_.unmarshal_int();
		this.rolename = _os_.unmarshal_String("utf-16");
		this.roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is EndlessRoleInfo){
			EndlessRoleInfo _o_ = (EndlessRoleInfo)_o1_;
			if (this.round != _o_.round) return false;
			if (this.score != _o_.score) return false;
			if (!this.rolename.Equals(_o_.rolename)) return false;
			if (this.roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.round;
		_h_ += this.score;
		_h_ += this.rolename.GetHashCode();
		_h_ += this.roleid;
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.round).Append(",");
		_sb_.Append(this.score).Append(",");
		_sb_.Append("T").Append(this.rolename.Length).Append(",");
		_sb_.Append(this.roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}


//MV数据结构,用于记录与个人MV比赛相关的数据
public class EndlessScoreInfo: com.syvanex.io.Marshal, IComparable<EndlessScoreInfo>
{
	//当前关数
	public int round;
	//当前积分
	public int score;
	//当前关数的排名
	public int rank;
	//帮派当前关数的总排名
	public int societyrank;
	//帮派的总分
	public long societyscore;
	/// <summary>
	/// All five fields start at zero; societyscore is the only long.
	/// </summary>
	public EndlessScoreInfo()
	{
	}

	//构造函数 round:当前关数 score:当前积分 rank:当前关数的排名 societyrank:帮派当前关数的总排名 societyscore:帮派的总分 
	public EndlessScoreInfo(int _round_, int _score_, int _rank_, int _societyrank_, long _societyscore_)
	{
		this.round = _round_;
		this.score = _score_;
		this.rank = _rank_;
		this.societyrank = _societyrank_;
		this.societyscore = _societyscore_;
	}


	public bool _validator_()
	{
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.round);
		_os_.marshal(this.score);
		_os_.marshal(this.rank);
		_os_.marshal(this.societyrank);
		// societyscore is a long, so it goes through the long overload and must be read back with
		// unmarshal_long, not unmarshal_int.
		_os_.marshal(this.societyscore);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		this.round = _os_.unmarshal_int();
		this.score = _os_.unmarshal_int();
		this.rank = _os_.unmarshal_int();
		this.societyrank = _os_.unmarshal_int();
		this.societyscore = _os_.unmarshal_long();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		// Any object that is not an EndlessScoreInfo, including null, makes this false.
		if (_o1_ is EndlessScoreInfo){
			EndlessScoreInfo _o_ = (EndlessScoreInfo)_o1_;
			if (this.round != _o_.round) return false;
			if (this.score != _o_.score) return false;
			if (this.rank != _o_.rank) return false;
			if (this.societyrank != _o_.societyrank) return false;
			if (this.societyscore != _o_.societyscore) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.round;
		_h_ += this.score;
		_h_ += this.rank;
		_h_ += this.societyrank;
		// The cast keeps only the low 32 bits of societyscore; e.g. 4294967297 (2^32 + 1)
		// contributes 1, the same as a score of 1.
		_h_ += (int)this.societyscore;
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.round).Append(",");
		_sb_.Append(this.score).Append(",");
		_sb_.Append(this.rank).Append(",");
		_sb_.Append(this.societyrank).Append(",");
		_sb_.Append(this.societyscore).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by round, then score, rank, societyrank and societyscore, returning the first
	/// non-zero difference. For example, equal rounds with scores 50 and 70 give -20, so the first
	/// sorts before the second.
	/// </summary>
	public int CompareTo(EndlessScoreInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = this.round - _o_.round;
		if (0 != _c_) return _c_;
		_c_ = this.score - _o_.score;
		if (0 != _c_) return _c_;
		_c_ = this.rank - _o_.rank;
		if (0 != _c_) return _c_;
		_c_ = this.societyrank - _o_.societyrank;
		if (0 != _c_) return _c_;
		_c_ = (int)(this.societyscore - _o_.societyscore);
		if (0 != _c_) return _c_;
		return _c_;
	}
}


//帮派MV数据结构,用于记录与帮派MV比赛相关的数据
public class EndlessSocietyInfo: com.syvanex.io.Marshal
{
	//帮派当前积分
	public long score;
	//帮派Id
	public int societyid;
	//帮派名字
	public string societyname;
	//帮主名字
	public string leadername;
	//帮主Id
	public int leaderid;
	public EndlessSocietyInfo()
	{
		// Both name strings start empty because Equals, GetHashCode and ToString call members on
		// them.
		societyname = string.Empty;
		leadername = string.Empty;
	}

	//构造函数 score:帮派当前积分 societyid:帮派Id societyname:帮派名字 leadername:帮主名字 leaderid:帮主Id 
	public EndlessSocietyInfo(long _score_, int _societyid_, string _societyname_, string _leadername_, int _leaderid_)
	{
		this.score = _score_;
		this.societyid = _societyid_;
		this.societyname = _societyname_;
		this.leadername = _leadername_;
		this.leaderid = _leaderid_;
	}


	public bool _validator_()
	{
		return true;
	}
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		// Here the long score leads the record, followed by the id, the two strings and leaderid;
		// unmarshal reads them in that order.
		_os_.marshal(this.score);
		_os_.marshal(this.societyid);
		_os_.marshal(this.societyname, "utf-16");
		_os_.marshal(this.leadername, "utf-16");
		_os_.marshal(this.leaderid);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		// Reads score as a long first; the other fields follow in the order marshal writes them.
		this.score = _os_.unmarshal_long();
		this.societyid = _os_.unmarshal_int();
		this.societyname = _os_.unmarshal_String("utf-16");
		this.leadername = _os_.unmarshal_String("utf-16");
		this.leaderid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is EndlessSocietyInfo){
			EndlessSocietyInfo _o_ = (EndlessSocietyInfo)_o1_;
			if (this.score != _o_.score) return false;
			if (this.societyid != _o_.societyid) return false;
			// Names compare with string Equals, which is ordinal and case-sensitive.
			if (!this.societyname.Equals(_o_.societyname)) return false;
			if (!this.leadername.Equals(_o_.leadername)) return false;
			if (this.leaderid != _o_.leaderid) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode()
	{
		int _h_ = 0;
		// As in EndlessScoreInfo, only the low 32 bits of score are added.
		_h_ += (int)this.score;
		_h_ += this.societyid;
		_h_ += this.societyname.GetHashCode();
		_h_ += this.leadername.GetHashCode();
		_h_ += this.leaderid;
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.score).Append(",");
		_sb_.Append(this.societyid).Append(",");
		_sb_.Append("T").Append(this.societyname.Length).Append(",");
		_sb_.Append("T").Append(this.leadername.Length).Append(",");
		_sb_.Append(this.leaderid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}



}
