/*
 * Holds a role id, a role name and a level, and serializes them to an OctetsStream as an int, a
 * "utf-16" string and an int, then reads them back in the same order. Equals compares all three
 * fields, GetHashCode sums them, and ToString shows the length of the name rather than its text.
 */
namespace com.syvanex.user {
public class DORSALIOInviteRoleInfo : com.syvanex.io.Marshal {
	public int roleid;
	public string rolename;
	public int level;

	public DORSALIOInviteRoleInfo() {
		rolename = string.Empty;
	}

	/// <summary>
	/// rolename is stored as given, and null makes Equals, GetHashCode and ToString throw
	/// NullReferenceException.
	/// </summary>
	public DORSALIOInviteRoleInfo(int _roleid_,string _rolename_,int _level_) {
		roleid = _roleid_;
		rolename = _rolename_;
		level = _level_;
	}

	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(roleid);
		_os_.marshal(rolename, "utf-16");
		_os_.marshal(level);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		roleid = _os_.unmarshal_int();
		rolename = _os_.unmarshal_String("utf-16");
		level = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is DORSALIOInviteRoleInfo) {
			DORSALIOInviteRoleInfo _o_ = (DORSALIOInviteRoleInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (!rolename.Equals(_o_.rolename)) return false;
			if (level != _o_.level) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += roleid;
		_h_ += rolename.GetHashCode();
		_h_ += level;
		return _h_;
	}

	/// <summary>
	/// For roleid 3, rolename "Kai" and level 20, this gives "(3,T3,20,)".
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append(roleid).Append(",");
		_s_.Append("T").Append(rolename.Length).Append(",");
		_s_.Append(level).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}

}
}
