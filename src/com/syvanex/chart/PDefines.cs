/*
 * Defines a set of serializable records: chart rows, an equipment loadout and group, a gun with
 * part ids, an int pair, and two ranking summaries. Each type extends Marshal. Its marshal writes
 * the fields to an OctetsStream in a fixed order, and its unmarshal reads them back in that same
 * order, so both sides must agree on the order field by field. Collections go out as a compact
 * count followed by that many entries. On read, entries are appended to the collections that the
 * default constructor created. Equality compares fields one by one, hashing sums them, and
 * ToString prints a name only as "T" plus its length.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.chart
{
/// <summary>
/// Chart row carrying three medal counts and a position beside the role id and name, and the only
/// chart row here with six fields on the wire.
/// </summary>
public class RoleMedalInfo : Marshal
{
	public int roleid;
	public string name;
	public int goldmedal;
	public int silvermedal;
	public int bronzemedal;
	public int position;

	/// <summary>
	/// Name starts as the empty string rather than null, because Equals, GetHashCode and ToString
	/// all call methods on name and would throw on null.
	/// </summary>
	public RoleMedalInfo()
	{
		name = String.Empty;
	}

	/// <summary>
	/// Stores every argument as given; a null name is accepted here but breaks Equals, GetHashCode
	/// and ToString later.
	/// </summary>
	public RoleMedalInfo(int _roleid_, string _name_, int _goldmedal_, int _silvermedal_, int _bronzemedal_, int _position_)
	{
		roleid = _roleid_;
		name = _name_;
		goldmedal = _goldmedal_;
		silvermedal = _silvermedal_;
		bronzemedal = _bronzemedal_;
		position = _position_;
	}

	/// <summary>
	/// Places no constraint on any field, so any values, including negatives, pass.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Wire layout is roleid, name as a utf-16 string, then gold, silver and bronze counts and
	/// position; swapping any two ints would still decode without error but land values in the
	/// wrong fields.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(name, "utf-16");
		_os_.marshal(goldmedal);
		_os_.marshal(silvermedal);
		_os_.marshal(bronzemedal);
		_os_.marshal(position);
		return _os_;
	}

	/// <summary>
	/// Reads in exactly the order marshal wrote and overwrites every field, so a reused instance
	/// keeps nothing from its previous contents.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		goldmedal = _os_.unmarshal_int();
		silvermedal = _os_.unmarshal_int();
		bronzemedal = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// The reference check short-circuits self-comparison; the `is` test yields false for null and
	/// true for subclasses, after which every field must match, with name compared by string value.
	/// </summary>
	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is RoleMedalInfo) {
			RoleMedalInfo _o_ = (RoleMedalInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!name.Equals(_o_.name)) return false;
			if (goldmedal != _o_.goldmedal) return false;
			if (silvermedal != _o_.silvermedal) return false;
			if (bronzemedal != _o_.bronzemedal) return false;
			if (position != _o_.position) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds the fields together, which wraps around in C#'s default unchecked context, for example
	/// roleid 2147483647 plus goldmedal 1 gives -2147483648; field order doesn't matter, so swapped
	/// counts hash alike.
	/// </summary>
	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		__h__ += name.GetHashCode();
		__h__ += goldmedal;
		__h__ += silvermedal;
		__h__ += bronzemedal;
		__h__ += position;
		return __h__;
	}

	/// <summary>
	/// Prints the name's length, not its text: roleid 7, name "Ann", medals 1,0,0 and position 2
	/// give "(7,T3,1,0,0,2,)", with a comma kept before the closing parenthesis.
	/// </summary>
	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append("T").Append(name.Length).Append(",");
		__sb__.Append(goldmedal).Append(",");
		__sb__.Append(silvermedal).Append(",");
		__sb__.Append(bronzemedal).Append(",");
		__sb__.Append(position).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.chart
{

/// <summary>
/// Chart row whose wire layout (int, utf-16 string, int, int) is byte-for-byte the same as that of
/// RoleRaceInfo, RoleRankInfo, RoleResearchInfo and WeekKillInfo, so the receiver knows which type
/// to decode only from context, not from the bytes.
/// </summary>
public class RolePointInfo : Marshal
{
	public int roleid;
	public string name;
	public int rankpoint;
	public int position;

	/// <summary>
	/// Empty name keeps the string-based members usable on a freshly built instance that is about
	/// to be unmarshalled.
	/// </summary>
	public RolePointInfo()
	{
		name = String.Empty;
	}

	public RolePointInfo(int _roleid_, string _name_, int _rankpoint_, int _position_)
	{
		roleid = _roleid_;
		name = _name_;
		rankpoint = _rankpoint_;
		position = _position_;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Writes roleid, name, rankpoint, position; unmarshal below must stay in this order.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(name, "utf-16");
		_os_.marshal(rankpoint);
		_os_.marshal(position);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		rankpoint = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is RolePointInfo) {
			RolePointInfo _o_ = (RolePointInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!name.Equals(_o_.name)) return false;
			if (rankpoint != _o_.rankpoint) return false;
			if (position != _o_.position) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sum-based hash: roleid 3 with rankpoint 5 and roleid 5 with rankpoint 3 hash alike when name
	/// and position match, which is allowed because Equals still tells them apart.
	/// </summary>
	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		__h__ += name.GetHashCode();
		__h__ += rankpoint;
		__h__ += position;
		return __h__;
	}

	/// <summary>
	/// For roleid 4, an empty name, rankpoint 90 and position 1 this yields "(4,T0,90,1,)".
	/// </summary>
	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append("T").Append(name.Length).Append(",");
		__sb__.Append(rankpoint).Append(",");
		__sb__.Append(position).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.chart
{

/// <summary>
/// Chart row holding weekpoint and position; same four-field layout as the other chart rows.
/// </summary>
public class RoleRaceInfo : Marshal
{
	public int roleid;
	public string name;
	public int weekpoint;
	public int position;

	public RoleRaceInfo()
	{
		name = String.Empty;
	}

	public RoleRaceInfo(int _roleid_, string _name_, int _weekpoint_, int _position_)
	{
		roleid = _roleid_;
		name = _name_;
		weekpoint = _weekpoint_;
		position = _position_;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Order roleid, name, weekpoint, position is mirrored by unmarshal.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(name, "utf-16");
		_os_.marshal(weekpoint);
		_os_.marshal(position);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		weekpoint = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// weekpoint and position both take part, so two rows for one role at different positions are
	/// unequal.
	/// </summary>
	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is RoleRaceInfo) {
			RoleRaceInfo _o_ = (RoleRaceInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!name.Equals(_o_.name)) return false;
			if (weekpoint != _o_.weekpoint) return false;
			if (position != _o_.position) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		__h__ += name.GetHashCode();
		__h__ += weekpoint;
		__h__ += position;
		return __h__;
	}

	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append("T").Append(name.Length).Append(",");
		__sb__.Append(weekpoint).Append(",");
		__sb__.Append(position).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.chart
{

/// <summary>
/// Chart row holding a rank value separate from position; both are plain ints with no range check.
/// </summary>
public class RoleRankInfo : Marshal
{
	public int roleid;
	public string name;
	public int rank;
	public int position;

	public RoleRankInfo()
	{
		name = String.Empty;
	}

	public RoleRankInfo(int _roleid_, string _name_, int _rank_, int _position_)
	{
		roleid = _roleid_;
		name = _name_;
		rank = _rank_;
		position = _position_;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Same order as unmarshal: roleid, name, rank, position.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(name, "utf-16");
		_os_.marshal(rank);
		_os_.marshal(position);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		rank = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is RoleRankInfo) {
			RoleRankInfo _o_ = (RoleRankInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!name.Equals(_o_.name)) return false;
			if (rank != _o_.rank) return false;
			if (position != _o_.position) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		__h__ += name.GetHashCode();
		__h__ += rank;
		__h__ += position;
		return __h__;
	}

	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append("T").Append(name.Length).Append(",");
		__sb__.Append(rank).Append(",");
		__sb__.Append(position).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.chart
{

/// <summary>
/// Chart row holding a times count and position.
/// </summary>
public class RoleResearchInfo : Marshal
{
	public int roleid;
	public string name;
	public int times;
	public int position;

	public RoleResearchInfo()
	{
		name = String.Empty;
	}

	public RoleResearchInfo(int _roleid_, string _name_, int _times_, int _position_)
	{
		roleid = _roleid_;
		name = _name_;
		times = _times_;
		position = _position_;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Writes roleid, name, times, position; unmarshal must read them back in this order.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(name, "utf-16");
		_os_.marshal(times);
		_os_.marshal(position);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		times = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is RoleResearchInfo) {
			RoleResearchInfo _o_ = (RoleResearchInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!name.Equals(_o_.name)) return false;
			if (times != _o_.times) return false;
			if (position != _o_.position) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		__h__ += name.GetHashCode();
		__h__ += times;
		__h__ += position;
		return __h__;
	}

	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append("T").Append(name.Length).Append(",");
		__sb__.Append(times).Append(",");
		__sb__.Append(position).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.chart
{

/// <summary>
/// Chart row holding killnum and position.
/// </summary>
public class WeekKillInfo : Marshal
{
	public int roleid;
	public string name; 
	public int killnum;
	public int position;

	public WeekKillInfo()
	{
		name = String.Empty;
	}

	public WeekKillInfo(int _roleid_, string _name_, int _killnum_, int _position_)
	{
		roleid = _roleid_;
		name = _name_;
		killnum = _killnum_;
		position = _position_;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Writes roleid, name, killnum, position; unmarshal reads them back in this order.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(name, "utf-16");
		_os_.marshal(killnum);
		_os_.marshal(position);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		killnum = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is WeekKillInfo) {
			WeekKillInfo _o_ = (WeekKillInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!name.Equals(_o_.name)) return false;
			if (killnum != _o_.killnum) return false;
			if (position != _o_.position) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		__h__ += name.GetHashCode();
		__h__ += killnum;
		__h__ += position;
		return __h__;
	}

	/// <summary>
	/// A name of any content shows only as "T" and its length, so two rows with different names of
	/// equal length print alike.
	/// </summary>
	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append("T").Append(name.Length).Append(",");
		__sb__.Append(killnum).Append(",");
		__sb__.Append(position).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.equip
{

/// <summary>
/// Loadout pairing an int-to-int map with a star value; the map is written as a compact count plus
/// key/value pairs, followed by star.
/// </summary>
public class Equip : Marshal
{
	/// <summary>
	/// Slot codes grouped by their tens: 11 and 12 weapons, 21 and 22 bullets, 31 to 34 armor, 41
	/// and 42 grenades, 50 knife, and 101 to 110 the subjoin slots.
	/// </summary>
	public const int POS_MAIN_WEAPON = 11;
	public const int POS_MAIN_BULLET = 21;
	public const int POS_MINOR_WEAPON = 12;
	public const int POS_MINOR_BULLET = 22;
	public const int POS_ARMOR_HEAD = 31;
	public const int POS_ARMOR_BODY = 32;
	public const int POS_ARMOR_LEG = 33;
	public const int POS_ARMOR_BREAKEABLE = 34;
	public const int POS_GRENADE = 41;
	public const int POS_GRENADE_FLASH = 42;
	public const int POS_KNIFE = 50;
	public const int POS_SUBJOIN_HEAD = 101;
	public const int POS_SUBJOIN_SPINE2 = 102;
	public const int POS_SUBJOIN_PELVIS = 103;
	public const int POS_SUBJOIN_FACE = 104;
	public const int POS_SUBJOIN_RTHIGH = 105;
	public const int POS_SUBJOIN_LTHIGH = 106;
	public const int POS_SUBJOIN_SHOULDER = 107;
	public const int POS_SUBJOIN_CHEST = 108;
	public const int POS_SUBJOIN_LARM = 109;
	public const int POS_SUBJOIN_RARM = 110;
	/// <summary>
	/// Keys are unique as a Dictionary requires, so a key can occur at most once.
	/// </summary>
	public Dictionary<int, int> equipmap;
	public int star;

	public Equip()
	{
		equipmap = new Dictionary<int, int>();
	}

	public Equip(Dictionary<int, int> _equipmap_, int _star_)
	{
		equipmap = _equipmap_;
		star = _star_;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Pairs are written in the dictionary's enumeration order; the reader rebuilds a map with Add,
	/// so that order does not change the decoded contents.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.compact_uint32(equipmap.Count);
		foreach (KeyValuePair<int, int> _e in equipmap) {
			_os_.marshal(_e.Key);
			_os_.marshal(_e.Value);
		}
		_os_.marshal(star);
		return _os_;
	}

	/// <summary>
	/// Must run on an instance whose map is empty or has no keys from the stream, since
	/// Dictionary.Add throws ArgumentException on a repeated key, including one repeated within the
	/// stream itself.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
			int _k_;
			_k_ = _os_.unmarshal_int();
			int _v_;
			_v_ = _os_.unmarshal_int();
			equipmap.Add(_k_, _v_);
		}
		star = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// Dictionary does not override Equals, so the maps compare by reference: two loadouts match
	/// only when they share the same map object and have the same star.
	/// </summary>
	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is Equip) {
			Equip _o_ = (Equip)_o1_;
			if (!equipmap.Equals(_o_.equipmap)) return false;
			if (star != _o_.star) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The map adds its reference-based hash, consistent with the reference comparison in Equals.
	/// </summary>
	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += equipmap.GetHashCode();
		__h__ += star;
		return __h__;
	}

	/// <summary>
	/// Appending the Dictionary uses its default ToString, which gives the type name rather than
	/// the entries.
	/// </summary>
	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(equipmap).Append(",");
		__sb__.Append(star).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.equip
{

/// <summary>
/// Groups a list of Equip loadouts, an index, three int-to-int actor maps and a current value for
/// each actor kind.
/// </summary>
public class EquipGroup : Marshal
{
	public int activeindex;
	public List<Equip> equips;
	public Dictionary<int, int> policeactors;
	public Dictionary<int, int> terristactors;
	public int curpoliceactor;
	public int curterristactor;
	public Dictionary<int, int> bioactors;
	public int curbioactor;

	/// <summary>
	/// All four collections exist before unmarshal runs, because unmarshal only appends to them.
	/// </summary>
	public EquipGroup()
	{
		equips = new List<Equip>();
		policeactors = new Dictionary<int, int>();
		terristactors = new Dictionary<int, int>();
		bioactors = new Dictionary<int, int>();
	}

	public EquipGroup(int _activeindex_, List<Equip> _equips_, Dictionary<int, int> _policeactors_, Dictionary<int, int> _terristactors_, int _curpoliceactor_, int _curterristactor_, Dictionary<int, int> _bioactors_, int _curbioactor_)
	{
		activeindex = _activeindex_;
		equips = _equips_;
		policeactors = _policeactors_;
		terristactors = _terristactors_;
		curpoliceactor = _curpoliceactor_;
		curterristactor = _curterristactor_;
		bioactors = _bioactors_;
		curbioactor = _curbioactor_;
	}

	/// <summary>
	/// Valid only when each Equip passes its own check; with Equip's check returning true, this is
	/// true for any list whose elements are non-null.
	/// </summary>
	public bool _validator_()
	{
		foreach (Equip _v_ in equips) {
			if (!_v_._validator_()) return false;
		}
		return true;
	}

	/// <summary>
	/// Layout: activeindex, the counted Equip list, counted police map, counted terrist map, the
	/// two current police and terrist values, the counted bio map, then curbioactor; the current
	/// bio value comes after its map, unlike the other two, and unmarshal follows this exact order.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(activeindex);
		_os_.compact_uint32(equips.Count);
		foreach (Equip _v_ in equips) {
			// Each Equip goes through the stream's marshal overload, while the reader decodes it
			// with Equip.unmarshal, so the two must produce and consume the same layout.
			_os_.marshal(_v_);
		}
		_os_.compact_uint32(policeactors.Count);
		foreach (KeyValuePair<int, int> _e in policeactors) {
			_os_.marshal(_e.Key);
			_os_.marshal(_e.Value);
		}
		_os_.compact_uint32(terristactors.Count);
		foreach (KeyValuePair<int, int> _e in terristactors) {
			_os_.marshal(_e.Key);
			_os_.marshal(_e.Value);
		}
		_os_.marshal(curpoliceactor);
		_os_.marshal(curterristactor);
		_os_.compact_uint32(bioactors.Count);
		foreach (KeyValuePair<int, int> _e in bioactors) {
			_os_.marshal(_e.Key);
			_os_.marshal(_e.Value);
		}
		_os_.marshal(curbioactor);
		return _os_;
	}

	/// <summary>
	/// Meant for a default-constructed instance: the list is appended to and the maps use Add, so
	/// leftover entries would mix in and a repeated key throws ArgumentException.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		activeindex = _os_.unmarshal_int();
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
			// Each element gets a fresh Equip with an empty map so its own Add calls cannot
			// collide with another element's keys.
			Equip _v_ = new Equip();
			_v_.unmarshal(_os_);
			equips.Add(_v_);
		}
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
			int _k_;
			_k_ = _os_.unmarshal_int();
			int _v_;
			_v_ = _os_.unmarshal_int();
			policeactors.Add(_k_, _v_);
		}
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
			int _k_;
			_k_ = _os_.unmarshal_int();
			int _v_;
			_v_ = _os_.unmarshal_int();
			terristactors.Add(_k_, _v_);
		}
		curpoliceactor = _os_.unmarshal_int();
		curterristactor = _os_.unmarshal_int();
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
			int _k_;
			_k_ = _os_.unmarshal_int();
			int _v_;
			_v_ = _os_.unmarshal_int();
			bioactors.Add(_k_, _v_);
		}
		curbioactor = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// List and Dictionary do not override Equals, so all four collections compare by reference,
	/// and two groups decoded separately are unequal even with identical contents.
	/// </summary>
	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is EquipGroup) {
			EquipGroup _o_ = (EquipGroup)_o1_;
			if (activeindex != _o_.activeindex) return false;
			if (!equips.Equals(_o_.equips)) return false;
			if (!policeactors.Equals(_o_.policeactors)) return false;
			if (!terristactors.Equals(_o_.terristactors)) return false;
			if (curpoliceactor != _o_.curpoliceactor) return false;
			if (curterristactor != _o_.curterristactor) return false;
			if (!bioactors.Equals(_o_.bioactors)) return false;
			if (curbioactor != _o_.curbioactor) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += activeindex;
		__h__ += equips.GetHashCode();
		__h__ += policeactors.GetHashCode();
		__h__ += terristactors.GetHashCode();
		__h__ += curpoliceactor;
		__h__ += curterristactor;
		__h__ += bioactors.GetHashCode();
		__h__ += curbioactor;
		return __h__;
	}

	/// <summary>
	/// Collections print their type names via their default ToString, not their elements.
	/// </summary>
	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(activeindex).Append(",");
		__sb__.Append(equips).Append(",");
		__sb__.Append(policeactors).Append(",");
		__sb__.Append(terristactors).Append(",");
		__sb__.Append(curpoliceactor).Append(",");
		__sb__.Append(curterristactor).Append(",");
		__sb__.Append(bioactors).Append(",");
		__sb__.Append(curbioactor).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.equip
{

/// <summary>
/// Gun id plus an ordered list of part ids; the list keeps order and allows repeats, unlike the
/// maps in the other types.
/// </summary>
public class GunPart : Marshal
{
	public int gunid;
	public List<int> partids;

	public GunPart()
	{
		partids = new List<int>();
	}

	public GunPart(int _gunid_, List<int> _partids_)
	{
		gunid = _gunid_;
		partids = _partids_;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		// Writes gunid, then the part count in compact form, then each id in list order.
		_os_.marshal(gunid);
		_os_.compact_uint32(partids.Count);
		foreach (int _v_ in partids) {
			_os_.marshal(_v_);
		}
		return _os_;
	}

	/// <summary>
	/// Appends to partids, so decoding into a list that already holds ids leaves the old ids in
	/// front of the new ones.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		gunid = _os_.unmarshal_int();
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
			int _v_;
			_v_ = _os_.unmarshal_int();
			partids.Add(_v_);
		}
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is GunPart) {
			GunPart _o_ = (GunPart)_o1_;
			if (gunid != _o_.gunid) return false;
			// List equality is by reference, so equal ids in two separate lists do not count as
			// equal.
			if (!partids.Equals(_o_.partids)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += gunid;
		__h__ += partids.GetHashCode();
		return __h__;
	}

	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(gunid).Append(",");
		__sb__.Append(partids).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.equip
{

/// <summary>
/// Two-int record ordered first by first, then by second.
/// </summary>
public class Pairs : Marshal, IComparable<Pairs>
{
	public int first;
	public int second;

	public Pairs()
	{
	}

	public Pairs(int _first_, int _second_)
	{
		first = _first_;
		second = _second_;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(first);
		_os_.marshal(second);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		first = _os_.unmarshal_int();
		second = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is Pairs) {
			Pairs _o_ = (Pairs)_o1_;
			if (first != _o_.first) return false;
			if (second != _o_.second) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sum-based: (1,2) and (2,1) both hash to 3 but are unequal under Equals.
	/// </summary>
	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += first;
		__h__ += second;
		return __h__;
	}

	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(first).Append(",");
		__sb__.Append(second).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// Returns the raw difference rather than -1, 0 or 1: comparing (5,9) with (3,1) gives 2, and
	/// comparing (5,9) with (5,12) gives -3; callers should test only the sign.
	/// </summary>
	public int CompareTo(Pairs _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = first - _o_.first;
		if (0 != _c_) return _c_;
		_c_ = second - _o_.second;
		if (0 != _c_) return _c_;
		return _c_;
	}
}
}

namespace com.syvanex.equip
{

/// <summary>
/// Ranking summary with an id, name, score and a last-combine int value; the layout is int, utf-16
/// string, int, int.
/// </summary>
public class PartsCombineChartSimpleInfo : Marshal
{
	public int id;
	public string name;
	public int score;
	public int lastcombinetime;

	public PartsCombineChartSimpleInfo()
	{
		name = String.Empty;
	}

	public PartsCombineChartSimpleInfo(int _id_, string _name_, int _score_, int _lastcombinetime_)
	{
		id = _id_;
		name = _name_;
		score = _score_;
		lastcombinetime = _lastcombinetime_;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Writes id, name, score, lastcombinetime, and unmarshal reads them back in this order.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(id);
		_os_.marshal(name, "utf-16");
		_os_.marshal(score);
		_os_.marshal(lastcombinetime);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		id = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		score = _os_.unmarshal_int();
		lastcombinetime = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is PartsCombineChartSimpleInfo) {
			PartsCombineChartSimpleInfo _o_ = (PartsCombineChartSimpleInfo)_o1_;
			if (id != _o_.id) return false;
			if (!name.Equals(_o_.name)) return false;
			if (score != _o_.score) return false;
			if (lastcombinetime != _o_.lastcombinetime) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += id;
		__h__ += name.GetHashCode();
		__h__ += score;
		__h__ += lastcombinetime;
		return __h__;
	}

	/// <summary>
	/// With an empty name this prints, for id 1, score 50 and time 0, "(1,T0,50,0,)".
	/// </summary>
	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(id).Append(",");
		__sb__.Append("T").Append(name.Length).Append(",");
		__sb__.Append(score).Append(",");
		__sb__.Append(lastcombinetime).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.equip
{

/// <summary>
/// Wraps a single int-to-int map, encoded as a compact count plus key/value pairs.
/// </summary>
public class SubjoinMap : Marshal
{
	public Dictionary<int, int> subjoins;

	public SubjoinMap()
	{
		subjoins = new Dictionary<int, int>();
	}

	public SubjoinMap(Dictionary<int, int> _subjoins_)
	{
		subjoins = _subjoins_;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.compact_uint32(subjoins.Count);
		foreach (KeyValuePair<int, int> _e in subjoins) {
			_os_.marshal(_e.Key);
			_os_.marshal(_e.Value);
		}
		return _os_;
	}

	/// <summary>
	/// Adds into the existing map, so decoding twice into one instance throws ArgumentException on
	/// the first repeated key.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
			int _k_;
			_k_ = _os_.unmarshal_int();
			int _v_;
			_v_ = _os_.unmarshal_int();
			subjoins.Add(_k_, _v_);
		}
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is SubjoinMap) {
			SubjoinMap _o_ = (SubjoinMap)_o1_;
			// Map equality is reference-based, so only instances sharing one map compare equal.
			if (!subjoins.Equals(_o_.subjoins)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += subjoins.GetHashCode();
		return __h__;
	}

	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(subjoins).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}

namespace com.syvanex.fight
{

/// <summary>
/// Ranking summary with an id, name, cup count and a last-fight int value, laid out like
/// PartsCombineChartSimpleInfo.
/// </summary>
public class ChampionCupChartSimpleInfo : Marshal
{
	public int id;
	public string name;
	public int championcupnum;
	public int lastfighttime;

	public ChampionCupChartSimpleInfo()
	{
		name = String.Empty;
	}

	public ChampionCupChartSimpleInfo(int _id_, string _name_, int _championcupnum_, int _lastfighttime_)
	{
		id = _id_;
		name = _name_;
		championcupnum = _championcupnum_;
		lastfighttime = _lastfighttime_;
	}

	public bool _validator_()
	{
		return true;
	}

	/// <summary>
	/// Writes id, name, championcupnum, lastfighttime; a peer reading it as the other summary type
	/// would accept the bytes unchanged.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(id);
		_os_.marshal(name, "utf-16");
		_os_.marshal(championcupnum);
		_os_.marshal(lastfighttime);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		id = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		championcupnum = _os_.unmarshal_int();
		lastfighttime = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ChampionCupChartSimpleInfo) {
			ChampionCupChartSimpleInfo _o_ = (ChampionCupChartSimpleInfo)_o1_;
			if (id != _o_.id) return false;
			if (!name.Equals(_o_.name)) return false;
			if (championcupnum != _o_.championcupnum) return false;
			if (lastfighttime != _o_.lastfighttime) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sum of id, the name's hash, cup count and time, which wraps silently in the default
	/// unchecked context.
	/// </summary>
	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += id;
		__h__ += name.GetHashCode();
		__h__ += championcupnum;
		__h__ += lastfighttime;
		return __h__;
	}

	public override String ToString()
	{
		StringBuilder __sb__ = new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(id).Append(",");
		__sb__.Append("T").Append(name.Length).Append(",");
		__sb__.Append(championcupnum).Append(",");
		__sb__.Append(lastfighttime).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}
}
}
