using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;
using xio;


namespace com.syvanex.user{

/// <summary>
/// The full profile of a role. It mixes scalars, two int maps, two SubjoinMaps and a list of Equip,
/// all read in a fixed order.
/// </summary>
public class ScGetRoleInfo : Protocol
{
	public const int PROTOCOL_TYPE = 1114159;

	public int roleid;
	public int rank;
	public string name;
	public int iconid;
	public string teamname;
	public Dictionary<int, int> medals;
	public int vipstatus;
	public int monthcard;
	public int killnum;
	public int headshots;
	public float killrate;
	public int ranknum;
	public int rankwin;
	public int rankpoint;
	public int defaultpolice;
	public com.syvanex.equip.SubjoinMap policesubjoin;
	public int defaultterrist;
	public com.syvanex.equip.SubjoinMap terristsubjoin;
	public List<com.syvanex.equip.Equip> equip;
	public int championcupnum;
	public int elitecupnum;
	public Dictionary<int, int> partcounts;
	public int maxkillstreak;
	public int usemostmainweapon;
	public int usemostsecondweapon;
	public int curtitle;
	public int deadnum;
	public int achievementnum;

	/// <summary>
	/// The collections are created here because unmarshal adds to them and reads into the
	/// sub-objects in place. Without this it would fail on null.
	/// </summary>
	public ScGetRoleInfo()
	{
		name = String.Empty;
		teamname = String.Empty;
		medals = new Dictionary<int, int>();
		policesubjoin = new com.syvanex.equip.SubjoinMap();
		terristsubjoin = new com.syvanex.equip.SubjoinMap();
		equip = new List<com.syvanex.equip.Equip>();
		partcounts = new Dictionary<int, int>();
	}

	/// <summary>
	/// The references are kept as given, not copied, so a caller who changes its collection also
	/// changes this message.
	/// </summary>
	public ScGetRoleInfo( 
		int _roleid_,
		int _rank_,
		string _name_,
		int _iconid_,
		string _teamname_,
		Dictionary<int, int> _medals_,
		int _vipstatus_,
		int _monthcard_,
		int _killnum_,
		int _headshots_,
		float _killrate_,
		int _ranknum_,
		int _rankwin_,
		int _rankpoint_,
		int _defaultpolice_,
		com.syvanex.equip.SubjoinMap _policesubjoin_,
		int _defaultterrist_,
		com.syvanex.equip.SubjoinMap _terristsubjoin_,
		List<com.syvanex.equip.Equip> _equip_,
		int _championcupnum_,
		int _elitecupnum_,
		Dictionary<int, int> _partcounts_,
		int _maxkillstreak_,
		int _usemostmainweapon_,
		int _usemostsecondweapon_,
		int _curtitle_,
		int _deadnum_,
		int _achievementnum_ )
	{
		this.roleid = _roleid_;
		this.rank = _rank_;
		this.name = _name_;
		this.iconid = _iconid_;
		this.teamname = _teamname_;
		this.medals = _medals_;
		this.vipstatus = _vipstatus_;
		this.monthcard = _monthcard_;
		this.killnum = _killnum_;
		this.headshots = _headshots_;
		this.killrate = _killrate_;
		this.ranknum = _ranknum_;
		this.rankwin = _rankwin_;
		this.rankpoint = _rankpoint_;
		this.defaultpolice = _defaultpolice_;
		this.policesubjoin = _policesubjoin_;
		this.defaultterrist = _defaultterrist_;
		this.terristsubjoin = _terristsubjoin_;
		this.equip = _equip_;
		this.championcupnum = _championcupnum_;
		this.elitecupnum = _elitecupnum_;
		this.partcounts = _partcounts_;
		this.maxkillstreak = _maxkillstreak_;
		this.usemostmainweapon = _usemostmainweapon_;
		this.usemostsecondweapon = _usemostsecondweapon_;
		this.curtitle = _curtitle_;
		this.deadnum = _deadnum_;
		this.achievementnum = _achievementnum_;
	}

	protected override void process()
	{
		ViewManager.Response(this);
	}

	public override int getType()
	{ 
		return PROTOCOL_TYPE; 
	}

	/// <summary>
	/// Only the nested objects have real checks. The scalars and maps are not validated.
	/// </summary>
	public bool _validator_()
	{
		if (!policesubjoin._validator_()) return false;
		if (!terristsubjoin._validator_()) return false;
		foreach (com.syvanex.equip.Equip _v_ in equip) if (!_v_._validator_()) return false;
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(rank);
		_os_.marshal(name, "utf-16");
		_os_.marshal(iconid);
		_os_.marshal(teamname, "utf-16");
		// Each map is written as a compact count followed by key/value int pairs. With two
		// entries, that is the count 2 and then four ints.
		_os_.compact_uint32(medals.Count);
		foreach (KeyValuePair<int, int> _e_ in medals)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		_os_.marshal(vipstatus);
		_os_.marshal(monthcard);
		_os_.marshal(killnum);
		_os_.marshal(headshots);
		_os_.marshal(killrate);
		_os_.marshal(ranknum);
		_os_.marshal(rankwin);
		_os_.marshal(rankpoint);
		_os_.marshal(defaultpolice);
		_os_.marshal(policesubjoin);
		_os_.marshal(defaultterrist);
		_os_.marshal(terristsubjoin);
		// The equipment list uses the same count-then-items layout. Each Equip writes itself.
		_os_.compact_uint32(this.equip.Count);
		foreach (com.syvanex.equip.Equip _v_ in this.equip)
		{
			_os_.marshal(_v_);
		}
		_os_.marshal(championcupnum);
		_os_.marshal(elitecupnum);
		_os_.compact_uint32(partcounts.Count);
		foreach (KeyValuePair<int, int> _e_ in partcounts)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		_os_.marshal(maxkillstreak);
		_os_.marshal(usemostmainweapon);
		_os_.marshal(usemostsecondweapon);
		_os_.marshal(curtitle);
		_os_.marshal(deadnum);
		_os_.marshal(achievementnum);
		return _os_;
	}

	/// <summary>
	/// Unmarshal appends and does not clear. Calling it twice on one instance makes Dictionary.Add
	/// throw on a repeated key and doubles the equip list.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		rank = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		iconid = _os_.unmarshal_int();
		teamname = _os_.unmarshal_String("utf-16");
		// If the counts contain a duplicate key, Dictionary.Add throws and the read stops partway.
		for (int _i_ = _os_.uncompact_uint32();_i_ > 0;_i_--)
		{
			int _k_ = _os_.unmarshal_int();
			int _v_;
			_v_ = _os_.unmarshal_int();
			medals.Add(_k_, _v_); 
		}
		vipstatus = _os_.unmarshal_int();
		monthcard = _os_.unmarshal_int();
		killnum = _os_.unmarshal_int();
		headshots = _os_.unmarshal_int();
		killrate = _os_.unmarshal_float();
		ranknum = _os_.unmarshal_int();
		rankwin = _os_.unmarshal_int();
		rankpoint = _os_.unmarshal_int();
		defaultpolice = _os_.unmarshal_int();
		// The sub-objects are filled in place, so they must already exist, as the default
		// constructor ensures.
		policesubjoin.unmarshal(_os_);
		defaultterrist = _os_.unmarshal_int();
		terristsubjoin.unmarshal(_os_);
		for (int _i_ = _os_.uncompact_uint32();_i_ > 0;_i_--)
		{
			com.syvanex.equip.Equip _v_;
			_v_=new com.syvanex.equip.Equip();
			_v_.unmarshal(_os_);
			this.equip.Add(_v_); 
		}
		championcupnum = _os_.unmarshal_int();
		elitecupnum = _os_.unmarshal_int();
		for (int _i_ = _os_.uncompact_uint32();_i_ > 0;_i_--)
		{
			int _k_ = _os_.unmarshal_int();
			int _v_;
			_v_ = _os_.unmarshal_int();
			partcounts.Add(_k_, _v_); 
		}
		maxkillstreak = _os_.unmarshal_int();
		usemostmainweapon = _os_.unmarshal_int();
		usemostsecondweapon = _os_.unmarshal_int();
		curtitle = _os_.unmarshal_int();
		deadnum = _os_.unmarshal_int();
		achievementnum = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;

		if (_o1_ is ScGetRoleInfo)
		{
			ScGetRoleInfo _o_ = (ScGetRoleInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (rank != _o_.rank) return false;
			if (!name.Equals(_o_.name)) return false;
			if (iconid != _o_.iconid) return false;
			if (!teamname.Equals(_o_.teamname)) return false;
			// Dictionary and List Equals compare references, so two separately read messages with
			// the same contents are not equal here.
			if (!medals.Equals(_o_.medals)) return false;
			if (vipstatus != _o_.vipstatus) return false;
			if (monthcard != _o_.monthcard) return false;
			if (killnum != _o_.killnum) return false;
			if (headshots != _o_.headshots) return false;
			if (killrate != _o_.killrate) return false;
			if (ranknum != _o_.ranknum) return false;
			if (rankwin != _o_.rankwin) return false;
			if (rankpoint != _o_.rankpoint) return false;
			if (defaultpolice != _o_.defaultpolice) return false;
			if (!policesubjoin.Equals(_o_.policesubjoin)) return false;
			if (defaultterrist != _o_.defaultterrist) return false;
			if (!terristsubjoin.Equals(_o_.terristsubjoin)) return false;
			if (!equip.Equals(_o_.equip)) return false;
			if (championcupnum != _o_.championcupnum) return false;
			if (elitecupnum != _o_.elitecupnum) return false;
			if (!partcounts.Equals(_o_.partcounts)) return false;
			if (maxkillstreak != _o_.maxkillstreak) return false;
			if (usemostmainweapon != _o_.usemostmainweapon) return false;
			if (usemostsecondweapon != _o_.usemostsecondweapon) return false;
			if (curtitle != _o_.curtitle) return false;
			if (deadnum != _o_.deadnum) return false;
			if (achievementnum != _o_.achievementnum) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h=0;
		__h += roleid;
		__h += rank;
		__h += name.GetHashCode();
		__h += iconid;
		__h += teamname.GetHashCode();
		// Collection hashes come from the references, which agrees with the reference-based Equals
		// above.
		__h += medals.GetHashCode();
		__h += vipstatus;
		__h += monthcard;
		__h += killnum;
		__h += headshots;
		__h += (int)killrate;
		__h += ranknum;
		__h += rankwin;
		__h += rankpoint;
		__h += defaultpolice;
		__h += policesubjoin.GetHashCode();
		__h += defaultterrist;
		__h += terristsubjoin.GetHashCode();
		__h += equip.GetHashCode();
		__h += championcupnum;
		__h += elitecupnum;
		__h += partcounts.GetHashCode();
		__h += maxkillstreak;
		__h += usemostmainweapon;
		__h += usemostsecondweapon;
		__h += curtitle;
		__h += deadnum;
		__h += achievementnum;
		return __h;
	}

	public override String ToString() 
	{
		StringBuilder __sb__=new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append(rank).Append(",");
		__sb__.Append("T").Append(name.Length).Append(",");
		__sb__.Append(iconid).Append(",");
		__sb__.Append("T").Append(teamname.Length).Append(",");
		// Collections are appended with their ToString, which does not list their contents.
		__sb__.Append(medals).Append(",");
		__sb__.Append(vipstatus).Append(",");
		__sb__.Append(monthcard).Append(",");
		__sb__.Append(killnum).Append(",");
		__sb__.Append(headshots).Append(",");
		__sb__.Append(killrate).Append(",");
		__sb__.Append(ranknum).Append(",");
		__sb__.Append(rankwin).Append(",");
		__sb__.Append(rankpoint).Append(",");
		__sb__.Append(defaultpolice).Append(",");
		__sb__.Append(policesubjoin).Append(",");
		__sb__.Append(defaultterrist).Append(",");
		__sb__.Append(terristsubjoin).Append(",");
		__sb__.Append(this.equip).Append(",");
		__sb__.Append(championcupnum).Append(",");
		__sb__.Append(elitecupnum).Append(",");
		__sb__.Append(partcounts).Append(",");
		__sb__.Append(maxkillstreak).Append(",");
		__sb__.Append(usemostmainweapon).Append(",");
		__sb__.Append(usemostsecondweapon).Append(",");
		__sb__.Append(curtitle).Append(",");
		__sb__.Append(deadnum).Append(",");
		__sb__.Append(achievementnum).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public class Factory : IFactory
	{
		public Factory() {}
		public Protocol Create()
		{
			return new ScGetRoleInfo();
		}
	}
} }
