/*
 * Holds a role's id, its name and four int values, and serializes them to and from an OctetsStream
 * in a fixed order with the name as "utf-16". unmarshal must read in exactly the order marshal
 * writes, because the stream carries no field markers here. Equals, GetHashCode and ToString all
 * cover the same six fields.
 */
namespace com.syvanex.society {
public class OnlineChatRoleInfo : com.syvanex.io.Marshal {
	public int roleid;
	public string name;
	public int viplevel;
	public int monthcard;
	public int rank;
	public int icon;

	public OnlineChatRoleInfo() {
		name = string.Empty;
	}

	/// <summary>
	/// name is stored as given, and a null name makes Equals, GetHashCode and ToString throw
	/// NullReferenceException.
	/// </summary>
	public OnlineChatRoleInfo(int _roleid_,string _name_,int _viplevel_,int _monthcard_,int _rank_,int _icon_) {
		roleid = _roleid_;
		name = _name_;
		viplevel = _viplevel_;
		monthcard = _monthcard_;
		rank = _rank_;
		icon = _icon_;
	}

	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(name, "utf-16");
		_os_.marshal(viplevel);
		_os_.marshal(monthcard);
		_os_.marshal(rank);
		_os_.marshal(icon);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		viplevel = _os_.unmarshal_int();
		monthcard = _os_.unmarshal_int();
		rank = _os_.unmarshal_int();
		icon = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is OnlineChatRoleInfo) {
			OnlineChatRoleInfo _o_ = (OnlineChatRoleInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!name.Equals(_o_.name)) return false;
			if (viplevel != _o_.viplevel) return false;
			if (monthcard != _o_.monthcard) return false;
			if (rank != _o_.rank) return false;
			if (icon != _o_.icon) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Because the hash is a sum, roleid 10 with rank 2 collides with roleid 2 with rank 10 when
	/// the other fields match. The sum wraps on overflow in an unchecked context.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += name.GetHashCode();
		_h_ += viplevel;
		_h_ += monthcard;
		_h_ += rank;
		_h_ += icon;
		return _h_;
	}

	/// <summary>
	/// For roleid 9, name "Max" and all other ints 0, this gives "(9,T3,0,0,0,0,)".
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append(roleid).Append(",");
		_s_.Append("T").Append(name.Length).Append(",");
		_s_.Append(viplevel).Append(",");
		_s_.Append(monthcard).Append(",");
		_s_.Append(rank).Append(",");
		_s_.Append(icon).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}
}
}
