/*
 * Holds eleven public fields for one role, ten ints and a name, and serializes them to an
 * OctetsStream. The name sits eighth, between jointime and job, and roleid is fourth. unmarshal
 * mirrors that exact order, so the two methods must always change together. Equals compares every
 * field, GetHashCode sums them, and ToString prints the ints with the name reduced to its length.
 */
namespace com.syvanex.society {
public class SocietyRoleInfo : com.syvanex.io.Marshal {
	public int monthcard;
	public int iconid;
	public int viplevel;
	public int roleid;
	public int contripoint;
	public int cachelevel;
	public int jointime;
	public string name;
	public int job;
	public int rankwins;
	public int lastonlinetime;

	/// <summary>
	/// name starts empty so a default instance can be compared, hashed, printed or marshalled
	/// before unmarshal fills it.
	/// </summary>
	public SocietyRoleInfo() {
		name = string.Empty;
	}

	/// <summary>
	/// The parameters follow the marshal order, not the usual id-first layout, so roleid is the
	/// fourth argument. A null name makes Equals, GetHashCode and ToString throw
	/// NullReferenceException.
	/// </summary>
	public SocietyRoleInfo(int _monthcard_,int _iconid_,int _viplevel_,int _roleid_,int _contripoint_,int _cachelevel_,int _jointime_,string _name_,int _job_,int _rankwins_,int _lastonlinetime_) {
		monthcard = _monthcard_;
		iconid = _iconid_;
		viplevel = _viplevel_;
		roleid = _roleid_;
		contripoint = _contripoint_;
		cachelevel = _cachelevel_;
		jointime = _jointime_;
		name = _name_;
		job = _job_;
		rankwins = _rankwins_;
		lastonlinetime = _lastonlinetime_;
	}

	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(monthcard);
		_os_.marshal(iconid);
		_os_.marshal(viplevel);
		_os_.marshal(roleid);
		_os_.marshal(contripoint);
		_os_.marshal(cachelevel);
		_os_.marshal(jointime);
		_os_.marshal(name, "utf-16");
		_os_.marshal(job);
		_os_.marshal(rankwins);
		_os_.marshal(lastonlinetime);
		return _os_;
	}

	/// <summary>
	/// Reads back the same eleven values with name decoded as "utf-16". Skipping or reordering any
	/// step shifts every following field.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		monthcard = _os_.unmarshal_int();
		iconid = _os_.unmarshal_int();
		viplevel = _os_.unmarshal_int();
		roleid = _os_.unmarshal_int();
		contripoint = _os_.unmarshal_int();
		cachelevel = _os_.unmarshal_int();
		jointime = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		job = _os_.unmarshal_int();
		rankwins = _os_.unmarshal_int();
		lastonlinetime = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is SocietyRoleInfo) {
			SocietyRoleInfo _o_ = (SocietyRoleInfo)_o1_;
			if (monthcard != _o_.monthcard) return false;
			if (iconid != _o_.iconid) return false;
			if (viplevel != _o_.viplevel) return false;
			if (roleid != _o_.roleid) return false;
			if (contripoint != _o_.contripoint) return false;
			if (cachelevel != _o_.cachelevel) return false;
			if (jointime != _o_.jointime) return false;
			if (!name.Equals(_o_.name)) return false;
			if (job != _o_.job) return false;
			if (rankwins != _o_.rankwins) return false;
			if (lastonlinetime != _o_.lastonlinetime) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The sum wraps on overflow in an unchecked context. Because it ignores which field a value
	/// came from, a jointime of 5 with a job of 0 hashes like a jointime of 0 with a job of 5.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += monthcard;
		_h_ += iconid;
		_h_ += viplevel;
		_h_ += roleid;
		_h_ += contripoint;
		_h_ += cachelevel;
		_h_ += jointime;
		_h_ += name.GetHashCode();
		_h_ += job;
		_h_ += rankwins;
		_h_ += lastonlinetime;
		return _h_;
	}

	/// <summary>
	/// With monthcard 1, roleid 42, name "Eve" and every other int 0, the output is
	/// "(1,0,0,42,0,0,0,T3,0,0,0,)".
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append(monthcard).Append(",");
		_s_.Append(iconid).Append(",");
		_s_.Append(viplevel).Append(",");
		_s_.Append(roleid).Append(",");
		_s_.Append(contripoint).Append(",");
		_s_.Append(cachelevel).Append(",");
		_s_.Append(jointime).Append(",");
		_s_.Append("T").Append(name.Length).Append(",");
		_s_.Append(job).Append(",");
		_s_.Append(rankwins).Append(",");
		_s_.Append(lastonlinetime).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}

}
}
