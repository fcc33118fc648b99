/*
 * Holds a team's name, icon and three further strings named qq, phone and wechat, and marshals
 * them to an OctetsStream in declaration order. The four strings are written as "utf-16" and icon
 * as an int, and unmarshal reads them back in the same order. Equals compares all five fields, and
 * ToString prints only the lengths of the four strings, so their text never appears in its output.
 */
namespace com.syvanex.society {
public class LeagueTeamDetail : com.syvanex.io.Marshal {
	public string name;
	public int icon;
	public string qq;
	public string phone;
	public string wechat;

	/// <summary>
	/// All four strings start empty rather than null, so a default instance can be compared,
	/// hashed, printed or marshalled.
	/// </summary>
	public LeagueTeamDetail() {
		name = string.Empty;
		qq = string.Empty;
		phone = string.Empty;
		wechat = string.Empty;
	}

	public LeagueTeamDetail(string _name_,int _icon_,string _qq_,string _phone_,string _wechat_) {
		name = _name_;
		icon = _icon_;
		qq = _qq_;
		phone = _phone_;
		wechat = _wechat_;
	}

	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(name, "utf-16");
		_os_.marshal(icon);
		_os_.marshal(qq, "utf-16");
		_os_.marshal(phone, "utf-16");
		_os_.marshal(wechat, "utf-16");
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		name = _os_.unmarshal_String("utf-16");
		icon = _os_.unmarshal_int();
		qq = _os_.unmarshal_String("utf-16");
		phone = _os_.unmarshal_String("utf-16");
		wechat = _os_.unmarshal_String("utf-16");
		return _os_;
	}

	/// <summary>
	/// The string fields use string.Equals, which is an ordinal, case-sensitive comparison, so
	/// "Abc" and "abc" differ.
	/// </summary>
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is LeagueTeamDetail) {
			LeagueTeamDetail _o_ = (LeagueTeamDetail)_o1_;
			if (!name.Equals(_o_.name)) return false;
			if (icon != _o_.icon) return false;
			if (!qq.Equals(_o_.qq)) return false;
			if (!phone.Equals(_o_.phone)) return false;
			if (!wechat.Equals(_o_.wechat)) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Equal objects always get equal hashes, but because the values are added, swapping text
	/// between phone and wechat leaves the sum unchanged.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += name.GetHashCode();
		_h_ += icon;
		_h_ += qq.GetHashCode();
		_h_ += phone.GetHashCode();
		_h_ += wechat.GetHashCode();
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append("T").Append(name.Length).Append(",");
		_s_.Append(icon).Append(",");
		_s_.Append("T").Append(qq.Length).Append(",");
		_s_.Append("T").Append(phone.Length).Append(",");
		_s_.Append("T").Append(wechat.Length).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}

}
}
