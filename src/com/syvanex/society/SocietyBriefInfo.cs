/*
 * Summarizes one society as ten public fields: id, flag, icon, name, ownerid, ownername, count,
 * capacity, score and level. marshal writes them in that order, with the two names as "utf-16" and
 * the rest as ints. unmarshal reads the same order back into the current instance and returns the
 * stream. Equals compares all ten fields, GetHashCode adds them up, and ToString prints the ints
 * with the two names reduced to their lengths.
 */
namespace com.syvanex.society {
public class SocietyBriefInfo : com.syvanex.io.Marshal {
	public int id;
	public int flag;
	public int icon;
	public string name;
	public int ownerid;
	public string ownername;
	public int count;
	public int capacity;
	public int score;
	public int level;

	/// <summary>
	/// name and ownername start empty, so a default instance works with Equals, GetHashCode,
	/// ToString and marshal.
	/// </summary>
	public SocietyBriefInfo() {
		name = string.Empty;
		ownername = string.Empty;
	}

	/// <summary>
	/// Values are stored without checks, and nothing compares count with capacity. A null string
	/// here makes Equals, GetHashCode and ToString throw NullReferenceException.
	/// </summary>
	public SocietyBriefInfo(int _id_,int _flag_,int _icon_,string _name_,int _ownerid_,string _ownername_,int _count_,int _capacity_,int _score_,int _level_) {
		id = _id_;
		flag = _flag_;
		icon = _icon_;
		name = _name_;
		ownerid = _ownerid_;
		ownername = _ownername_;
		count = _count_;
		capacity = _capacity_;
		score = _score_;
		level = _level_;
	}

	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(id);
		_os_.marshal(flag);
		_os_.marshal(icon);
		_os_.marshal(name, "utf-16");
		_os_.marshal(ownerid);
		_os_.marshal(ownername, "utf-16");
		_os_.marshal(count);
		_os_.marshal(capacity);
		_os_.marshal(score);
		_os_.marshal(level);
		return _os_;
	}

	/// <summary>
	/// A change to this field order, or to the "utf-16" string reads, must match marshal exactly,
	/// or every field after the first mismatch is misread.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		id = _os_.unmarshal_int();
		flag = _os_.unmarshal_int();
		icon = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		ownerid = _os_.unmarshal_int();
		ownername = _os_.unmarshal_String("utf-16");
		count = _os_.unmarshal_int();
		capacity = _os_.unmarshal_int();
		score = _os_.unmarshal_int();
		level = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// Fields are tested in declaration order, and the first difference returns false. Null, or an
	/// object of another type, also returns false.
	/// </summary>
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is SocietyBriefInfo) {
			SocietyBriefInfo _o_ = (SocietyBriefInfo)_o1_;
			if (id != _o_.id) return false;
			if (flag != _o_.flag) return false;
			if (icon != _o_.icon) return false;
			if (!name.Equals(_o_.name)) return false;
			if (ownerid != _o_.ownerid) return false;
			if (!ownername.Equals(_o_.ownername)) return false;
			if (count != _o_.count) return false;
			if (capacity != _o_.capacity) return false;
			if (score != _o_.score) return false;
			if (level != _o_.level) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The ten values are added with wraparound in an unchecked context. Equal objects match, but
	/// an id of 1 with a level of 2 sums like an id of 2 with a level of 1.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += id;
		_h_ += flag;
		_h_ += icon;
		_h_ += name.GetHashCode();
		_h_ += ownerid;
		_h_ += ownername.GetHashCode();
		_h_ += count;
		_h_ += capacity;
		_h_ += score;
		_h_ += level;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append(id).Append(",");
		_s_.Append(flag).Append(",");
		_s_.Append(icon).Append(",");
		_s_.Append("T").Append(name.Length).Append(",");
		_s_.Append(ownerid).Append(",");
		_s_.Append("T").Append(ownername.Length).Append(",");
		_s_.Append(count).Append(",");
		_s_.Append(capacity).Append(",");
		_s_.Append(score).Append(",");
		_s_.Append(level).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}

}
}
