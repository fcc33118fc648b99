/*
 * Carries seven ints as message type 1114130: score, nextgoal, levelfrom, levelto, exp, gold and
 * bloodgem. process hands the decoded message to RangeLevelData.RangeResult. Marshal and unmarshal
 * must keep the same seven-field order, and Equals, GetHashCode, ToString and CompareTo walk the
 * fields in that same order.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.user {
public class ScRangeResult : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114130;

	public int score;
	public int nextgoal;
	/// <summary>
	/// levelfrom and levelto travel as two separate ints. Nothing here checks how they relate to
	/// each other.
	/// </summary>
	public int levelfrom;
	public int levelto;
	public int exp;
	public int gold;
	public int bloodgem;

 	public ScRangeResult () { 
	} 

	public ScRangeResult (int _score_,int _nextgoal_,int _levelfrom_,int _levelto_,int _exp_,int _gold_,int _bloodgem_) { 
		score = _score_;
		nextgoal = _nextgoal_;
		levelfrom = _levelfrom_;
		levelto = _levelto_;
		exp = _exp_;
		gold = _gold_;
		bloodgem = _bloodgem_;
	} 

	/// <summary>
	/// The decoded message goes to RangeLevelData.RangeResult with all seven fields filled.
	/// </summary>
	protected override void process() {
		RangeLevelData.RangeResult(this);
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	} 

	public bool _validator_() {
		return true;
	} 

	/// <summary>
	/// The body is seven ints in this order, and unmarshal reads them back in the same sequence.
	/// Inserting or moving a field on one side only would shift every later value.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(score);
		_os_.marshal(nextgoal);
		_os_.marshal(levelfrom);
		_os_.marshal(levelto);
		_os_.marshal(exp);
		_os_.marshal(gold);
		_os_.marshal(bloodgem);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		score=_os_.unmarshal_int();
		nextgoal=_os_.unmarshal_int();
		levelfrom=_os_.unmarshal_int();
		levelto=_os_.unmarshal_int();
		exp=_os_.unmarshal_int();
		gold=_os_.unmarshal_int();
		bloodgem=_os_.unmarshal_int();
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScRangeResult) {
			ScRangeResult _o_ = (ScRangeResult)_o1_;
			if (score != _o_.score) return false;
			if (nextgoal != _o_.nextgoal) return false;
			if (levelfrom != _o_.levelfrom) return false;
			if (levelto != _o_.levelto) return false;
			if (exp != _o_.exp) return false;
			if (gold != _o_.gold) return false;
			if (bloodgem != _o_.bloodgem) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += score;
		_h_ += nextgoal;
		_h_ += levelfrom;
		_h_ += levelto;
		_h_ += exp;
		_h_ += gold;
		_h_ += bloodgem;
		return _h_;
	} 

	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(score).Append(",");
		_sb_.Append(nextgoal).Append(",");
		_sb_.Append(levelfrom).Append(",");
		_sb_.Append(levelto).Append(",");
		_sb_.Append(exp).Append(",");
		_sb_.Append(gold).Append(",");
		_sb_.Append(bloodgem).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 

	/// <summary>
	/// Lexicographic ordering: score decides first, and each later field is compared only when all
	/// earlier ones tie. With equal scores, nextgoal 150 against 170 returns -20.
	/// </summary>
	public int CompareTo(ScRangeResult _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = score - _o_.score;
		if (0 != _c_) return _c_;
		_c_ = nextgoal - _o_.nextgoal;
		if (0 != _c_) return _c_;
		_c_ = levelfrom - _o_.levelfrom;
		if (0 != _c_) return _c_;
		_c_ = levelto - _o_.levelto;
		if (0 != _c_) return _c_;
		_c_ = exp - _o_.exp;
		if (0 != _c_) return _c_;
		_c_ = gold - _o_.gold;
		if (0 != _c_) return _c_;
		_c_ = bloodgem - _o_.bloodgem;
		if (0 != _c_) return _c_;
		return _c_;
	} 
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScRangeResult(); 
		} 
	} 
}
}
