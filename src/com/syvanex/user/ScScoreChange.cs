/*
 * Carries a single score as message type 1114126, encoded as one int. Its process override is
 * empty, so decoding it causes no handling in this class.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.user {
public class ScScoreChange : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114126;

	/// <summary>
	/// The only field, so equality, hashing, text and ordering are all taken from it.
	/// </summary>
	public int score;

 	public ScScoreChange () { 
	} 

	public ScScoreChange (int _score_) { 
		score = _score_;
	} 

	protected override void process() {
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	} 

	public bool _validator_() {
		return true;
	} 

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(score);
		return _os_;
	}

	/// <summary>
	/// Reads the one int that marshal writes, overwriting score.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_) {
		score=_os_.unmarshal_int();
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScScoreChange) {
			ScScoreChange _o_ = (ScScoreChange)_o1_;
			if (score != _o_.score) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += score;
		return _h_;
	} 

	/// <summary>
	/// A score of 300 prints as "(300,)".
	/// </summary>
	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(score).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 

	/// <summary>
	/// Orders by score difference: 300 against 250 gives 50.
	/// </summary>
	public int CompareTo(ScScoreChange _o_) {
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = score - _o_.score;
		if (0 != _c_) return _c_;
		return _c_;
	} 
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScScoreChange(); 
		} 
	} 
}
}
