/*
 * Holds one league chart row as public fields and converts it to and from an OctetsStream. marshal
 * writes the seven fields in declaration order, with the ints as ints and the two strings as
 * "utf-16", and unmarshal reads them back in exactly that order, so the two methods must always
 * change together. Equals and GetHashCode both use the same seven fields, and ToString prints
 * string lengths instead of string contents.
 */
namespace com.syvanex.society {
public class LeagueChartSimpleInfo : com.syvanex.io.Marshal {
	public int id;
	public int icon;
	public string name;
	public string captain;
	public int point;
	public int streak;
	public int lastfighttime;

	/// <summary>
	/// The strings start empty rather than null, so Equals, GetHashCode and ToString work on a
	/// fresh instance, which unmarshal can then fill.
	/// </summary>
	public LeagueChartSimpleInfo() {
		name = string.Empty;
		captain = string.Empty;
	}

	/// <summary>
	/// The strings are stored as given, and a null name or captain makes Equals, GetHashCode and
	/// ToString throw NullReferenceException.
	/// </summary>
	public LeagueChartSimpleInfo(int _id_,int _icon_,string _name_,string _captain_,int _point_,int _streak_,int _lastfighttime_) {
		id = _id_;
		icon = _icon_;
		name = _name_;
		captain = _captain_;
		point = _point_;
		streak = _streak_;
		lastfighttime = _lastfighttime_;
	}

	/// <summary>
	/// Always returns true, so no field is checked for range.
	/// </summary>
	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(id);
		_os_.marshal(icon);
		_os_.marshal(name, "utf-16");
		_os_.marshal(captain, "utf-16");
		_os_.marshal(point);
		_os_.marshal(streak);
		_os_.marshal(lastfighttime);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		id = _os_.unmarshal_int();
		icon = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		captain = _os_.unmarshal_String("utf-16");
		point = _os_.unmarshal_int();
		streak = _os_.unmarshal_int();
		lastfighttime = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is LeagueChartSimpleInfo) {
			LeagueChartSimpleInfo _o_ = (LeagueChartSimpleInfo)_o1_;
			if (id != _o_.id) return false;
			if (icon != _o_.icon) return false;
			if (!name.Equals(_o_.name)) return false;
			if (!captain.Equals(_o_.captain)) return false;
			if (point != _o_.point) return false;
			if (streak != _o_.streak) return false;
			if (lastfighttime != _o_.lastfighttime) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += id;
		_h_ += icon;
		_h_ += name.GetHashCode();
		_h_ += captain.GetHashCode();
		_h_ += point;
		_h_ += streak;
		_h_ += lastfighttime;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append(id).Append(",");
		_s_.Append(icon).Append(",");
		// Strings appear as "T" plus their length, so a name of "Ann" gives "T3". Every value, the
		// last one included, is followed by a comma before ")".
		_s_.Append("T").Append(name.Length).Append(",");
		_s_.Append("T").Append(captain.Length).Append(",");
		_s_.Append(point).Append(",");
		_s_.Append(streak).Append(",");
		_s_.Append(lastfighttime).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}

}
}
