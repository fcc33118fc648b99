/*
 * Pairs an icon number with a name and serializes them to an OctetsStream as an int followed by a
 * "utf-16" string, then reads them back in the same order.
 */
namespace com.syvanex.society {
public class LeagueRecordInfo : com.syvanex.io.Marshal {
	public int icon;
	public string name;

	/// <summary>
	/// name starts empty so that a default instance can be compared, hashed and printed.
	/// </summary>
	public LeagueRecordInfo() {
		name = string.Empty;
	}

	public LeagueRecordInfo(int _icon_,string _name_) {
		icon = _icon_;
		name = _name_;
	}

	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(icon);
		_os_.marshal(name, "utf-16");
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		icon = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is LeagueRecordInfo) {
			LeagueRecordInfo _o_ = (LeagueRecordInfo)_o1_;
			if (icon != _o_.icon) return false;
			if (!name.Equals(_o_.name)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += icon;
		_h_ += name.GetHashCode();
		return _h_;
	}

	/// <summary>
	/// For icon 4 and name "Lee" this gives "(4,T3,)", showing the length of the name rather than
	/// its text, with a trailing comma.
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append(icon).Append(",");
		_s_.Append("T").Append(name.Length).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}

}
}
