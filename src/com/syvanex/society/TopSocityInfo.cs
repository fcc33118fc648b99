/*
 * Carries an id, a name, a leader, a long score and an icon, and serializes them to an
 * OctetsStream. score is the only 64-bit field, written with the long overload of marshal and read
 * with unmarshal_long, between the two "utf-16" strings and icon. Equals compares the full score,
 * but GetHashCode folds it into an int.
 */
namespace com.syvanex.society {
public class TopSocityInfo : com.syvanex.io.Marshal {
	public int id;
	public string name;
	public string leader;
	public long score;
	public int icon;

	/// <summary>
	/// Both strings start empty so that a default instance can be compared, hashed and printed.
	/// </summary>
	public TopSocityInfo() {
		name = string.Empty;
		leader = string.Empty;
	}

	public TopSocityInfo(int _id_,string _name_,string _leader_,long _score_,int _icon_) {
		id = _id_;
		name = _name_;
		leader = _leader_;
		score = _score_;
		icon = _icon_;
	}

	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(id);
		_os_.marshal(name, "utf-16");
		_os_.marshal(leader, "utf-16");
		_os_.marshal(score);
		_os_.marshal(icon);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		id = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		leader = _os_.unmarshal_String("utf-16");
		score = _os_.unmarshal_long();
		icon = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is TopSocityInfo) {
			TopSocityInfo _o_ = (TopSocityInfo)_o1_;
			if (id != _o_.id) return false;
			if (!name.Equals(_o_.name)) return false;
			if (!leader.Equals(_o_.leader)) return false;
			if (score != _o_.score) return false;
			if (icon != _o_.icon) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += id;
		_h_ += name.GetHashCode();
		_h_ += leader.GetHashCode();
		// (int)score keeps only the low 32 bits in an unchecked context, so a score of 4294967297
		// adds 1, the same as a score of 1. With checked arithmetic the cast throws for any score
		// outside the int range.
		_h_ += (int)score;
		_h_ += icon;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append(id).Append(",");
		_s_.Append("T").Append(name.Length).Append(",");
		_s_.Append("T").Append(leader.Length).Append(",");
		// score is printed at its full 64-bit value, unlike the hash.
		_s_.Append(score).Append(",");
		_s_.Append(icon).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}

}
}
