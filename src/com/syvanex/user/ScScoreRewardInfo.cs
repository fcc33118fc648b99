/*
 * Carries four int scores, a float rate and a short status as message type 1114143, and passes the
 * decoded message to UserManager.Response. The wire body mixes widths. Unmarshal must call
 * unmarshal_int four times, then unmarshal_float, then unmarshal_short, to match what marshal
 * writes.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.user {
public class ScScoreRewardInfo : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1114143;

	public int robotscore;
	public int rangescore;
	public int rankscore;
	public int roomscore;
	/// <summary>
	/// A float, so Equals compares it with != and GetHashCode truncates it to an int.
	/// </summary>
	public float toprate;
	/// <summary>
	/// Read back with unmarshal_short, so marshal must write it with the same width.
	/// </summary>
	public short rewardstatu;

 	public ScScoreRewardInfo () { 
	} 

	public ScScoreRewardInfo (int _robotscore_,int _rangescore_,int _rankscore_,int _roomscore_,float _toprate_,short _rewardstatu_) { 
		robotscore = _robotscore_;
		rangescore = _rangescore_;
		rankscore = _rankscore_;
		roomscore = _roomscore_;
		toprate = _toprate_;
		rewardstatu = _rewardstatu_;
	} 

	protected override void process() {
		UserManager.Response(this);
	}

	public override int getType() {
		return PROTOCOL_TYPE;
	} 

	public bool _validator_() {
		return true;
	} 

	public override OctetsStream marshal(OctetsStream _os_) {
		_os_.marshal(robotscore);
		_os_.marshal(rangescore);
		_os_.marshal(rankscore);
		_os_.marshal(roomscore);
		_os_.marshal(toprate);
		_os_.marshal(rewardstatu);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_) {
		robotscore=_os_.unmarshal_int();
		rangescore=_os_.unmarshal_int();
		rankscore=_os_.unmarshal_int();
		roomscore=_os_.unmarshal_int();
		toprate=_os_.unmarshal_float();
		rewardstatu=_os_.unmarshal_short();
		return _os_;
	} 

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		if (_o1_ is ScScoreRewardInfo) {
			ScScoreRewardInfo _o_ = (ScScoreRewardInfo)_o1_;
			if (robotscore != _o_.robotscore) return false;
			if (rangescore != _o_.rangescore) return false;
			if (rankscore != _o_.rankscore) return false;
			if (roomscore != _o_.roomscore) return false;
			if (toprate != _o_.toprate) return false;
			if (rewardstatu != _o_.rewardstatu) return false;
			return true;
		}
		return false;
	} 

	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += robotscore;
		_h_ += rangescore;
		_h_ += rankscore;
		_h_ += roomscore;
		// The cast drops the fraction: toprate 0.75 adds 0 and 3.9 adds 3, so rates with the same
		// whole part add the same amount. Equal rates still hash alike.
		_h_ += (int)toprate;
		_h_ += rewardstatu;
		return _h_;
	} 

	public override String ToString() {
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(robotscore).Append(",");
		_sb_.Append(rangescore).Append(",");
		_sb_.Append(rankscore).Append(",");
		_sb_.Append(roomscore).Append(",");
		// toprate is appended with StringBuilder's default float formatting.
		_sb_.Append(toprate).Append(",");
		_sb_.Append(rewardstatu).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	} 
 	public class Factory : IFactory { 
		public xio.Protocol Create() { 
			return new ScScoreRewardInfo(); 
		} 
	} 
}
}
