/*
 * Carries one pairing of two teams as eight public fields and serializes it to an OctetsStream.
 * marshal and unmarshal walk the fields in the same fixed order, with "utf-16" for both team
 * names. If one method is reordered without the other, every later field is misread. Equals checks
 * all eight fields and GetHashCode sums the same eight, so equal objects always hash alike.
 */
namespace com.syvanex.society {
public class LeagueMatchPairInfo : com.syvanex.io.Marshal {
	public int starttime;
	public string teama;
	public string teamb;
	public int apoint;
	public int bpoint;
	public int winteamid;
	public int teamaid;
	public int teambid;

	/// <summary>
	/// Empty names, not null, let a default instance be compared, hashed, printed or marshalled
	/// before unmarshal fills it.
	/// </summary>
	public LeagueMatchPairInfo() {
		teama = string.Empty;
		teamb = string.Empty;
	}

	public LeagueMatchPairInfo(int _starttime_,string _teama_,string _teamb_,int _apoint_,int _bpoint_,int _winteamid_,int _teamaid_,int _teambid_) {
		starttime = _starttime_;
		teama = _teama_;
		teamb = _teamb_;
		apoint = _apoint_;
		bpoint = _bpoint_;
		winteamid = _winteamid_;
		teamaid = _teamaid_;
		teambid = _teambid_;
	}

	public bool _validator_() {
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
		_os_.marshal(starttime);
		_os_.marshal(teama, "utf-16");
		_os_.marshal(teamb, "utf-16");
		_os_.marshal(apoint);
		_os_.marshal(bpoint);
		_os_.marshal(winteamid);
		_os_.marshal(teamaid);
		_os_.marshal(teambid);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
		starttime = _os_.unmarshal_int();
		teama = _os_.unmarshal_String("utf-16");
		teamb = _os_.unmarshal_String("utf-16");
		apoint = _os_.unmarshal_int();
		bpoint = _os_.unmarshal_int();
		winteamid = _os_.unmarshal_int();
		teamaid = _os_.unmarshal_int();
		teambid = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// Reference equality is checked first. Null, or any object that is not a LeagueMatchPairInfo,
	/// fails the is test and returns false, while a subclass instance passes it.
	/// </summary>
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ is LeagueMatchPairInfo) {
			LeagueMatchPairInfo _o_ = (LeagueMatchPairInfo)_o1_;
			if (starttime != _o_.starttime) return false;
			if (!teama.Equals(_o_.teama)) return false;
			if (!teamb.Equals(_o_.teamb)) return false;
			if (apoint != _o_.apoint) return false;
			if (bpoint != _o_.bpoint) return false;
			if (winteamid != _o_.winteamid) return false;
			if (teamaid != _o_.teamaid) return false;
			if (teambid != _o_.teambid) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Plain addition makes the hash blind to which field holds a value: apoint 3 with bpoint 1
	/// gives the same sum as apoint 1 with bpoint 3. The sum wraps on overflow unless the build
	/// enables checked arithmetic.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += starttime;
		_h_ += teama.GetHashCode();
		_h_ += teamb.GetHashCode();
		_h_ += apoint;
		_h_ += bpoint;
		_h_ += winteamid;
		_h_ += teamaid;
		_h_ += teambid;
		return _h_;
	}

	public override string ToString() {
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("(");
		_s_.Append(starttime).Append(",");
		_s_.Append("T").Append(teama.Length).Append(",");
		_s_.Append("T").Append(teamb.Length).Append(",");
		_s_.Append(apoint).Append(",");
		_s_.Append(bpoint).Append(",");
		_s_.Append(winteamid).Append(",");
		_s_.Append(teamaid).Append(",");
		_s_.Append(teambid).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}

}
}
