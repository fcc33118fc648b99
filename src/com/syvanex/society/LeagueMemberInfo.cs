/*
 * Describes one league member as seven public fields and moves it through an OctetsStream. Both
 * directions use the order id, name ("utf-16"), viplevel, monthcard, rank, icon, isonline. Equals,
 * GetHashCode and ToString each visit the same fields, so a new field must be added to all five
 * methods to keep round-trips and comparisons consistent.
 */
namespace com.syvanex.society {
public class LeagueMemberInfo : com.syvanex.io.Marshal {
	public int id;
	public string name;
	public int viplevel;
	public int monthcard;
	public int rank;
	public int icon;
	public int isonline;

	public LeagueMemberInfo() {
		name = string.Empty;
	}

	/// <summary>
	/// name is stored as given, and a null name makes Equals, GetHashCode and ToString throw
	/// NullReferenceException.
	/// </summary>
	public LeagueMemberInfo(int _id_,string _name_,int _viplevel_,int _monthcard_,int _rank_,int _icon_,int _isonline_) {
		id = _id_;
		name = _name_;
		viplevel = _viplevel_;
		monthcard = _monthcard_;
		rank = _rank_;
		icon = _icon_;
		isonline = _isonline_;
	}

	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(id);
		_os_.marshal(name, "utf-16");
		_os_.marshal(viplevel);
		_os_.marshal(monthcard);
		_os_.marshal(rank);
		_os_.marshal(icon);
		_os_.marshal(isonline);
		return _os_;
	}

	/// <summary>
	/// Overwrites every field of this instance and returns the same stream it was given, so calls
	/// can be chained.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		id = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		viplevel = _os_.unmarshal_int();
		monthcard = _os_.unmarshal_int();
		rank = _os_.unmarshal_int();
		icon = _os_.unmarshal_int();
		isonline = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is LeagueMemberInfo) {
			LeagueMemberInfo _o_ = (LeagueMemberInfo)_o1_;
			if (id != _o_.id) return false;
			if (!name.Equals(_o_.name)) return false;
			if (viplevel != _o_.viplevel) return false;
			if (monthcard != _o_.monthcard) return false;
			if (rank != _o_.rank) return false;
			if (icon != _o_.icon) return false;
			if (isonline != _o_.isonline) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += id;
		_h_ += name.GetHashCode();
		_h_ += viplevel;
		_h_ += monthcard;
		_h_ += rank;
		_h_ += icon;
		_h_ += isonline;
		return _h_;
	}

	/// <summary>
	/// Only the length of name is printed. For id 7, name "Bo" and all other fields 0, the output
	/// is "(7,T2,0,0,0,0,0,)".
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append(id).Append(",");
		_s_.Append("T").Append(name.Length).Append(",");
		_s_.Append(viplevel).Append(",");
		_s_.Append(monthcard).Append(",");
		_s_.Append(rank).Append(",");
		_s_.Append(icon).Append(",");
		_s_.Append(isonline).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}

}
}
