/*
 * Carries roleid and score as two ints in a fixed encode/decode order and passes the decoded
 * message to ClientManager.Response, without the Level check that ScScore applies. Equals, the
 * hash and CompareTo use both fields, with roleid first. The nested Factory supplies a zeroed
 * instance for unmarshal.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;
using xio;


public class ScScoreOnly : xio.Protocol {
public const int PROTOCOL_TYPE = 1442006;

public int roleid;
public int score;



public ScScoreOnly() {
roleid = 0;
score = 0;
}

public ScScoreOnly(int _roleid_, int _score_) {
roleid = _roleid_;
score = _score_;
}

protected override void process() {
ClientManager.Response(this);
}

public override int getType(){
return PROTOCOL_TYPE;
}

public bool _validator_() {
return true;
}

public override OctetsStream marshal(OctetsStream _os_) {
_os_.marshal(roleid);
_os_.marshal(score);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
roleid= _os_.unmarshal_int();
score= _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScScoreOnly){ 
ScScoreOnly _o_ = (ScScoreOnly)_o1_;
if(roleid != _o_.roleid) return false;
if(score != _o_.score) return false;
return true;
}
return false;
}

public override int GetHashCode() {
int _h_ = 0;
_h_ += roleid;
_h_ += score;
return _h_;
}

/// <summary>
/// A roleid of 7 with score 120 prints as "(7,120,)".
/// </summary>
public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(roleid).Append(",");
_sb_.Append(score).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

/// <summary>
/// When roleid is equal, the result is the score difference, e.g. 120 against 100 gives 20.
/// </summary>
public int CompareTo(ScScoreOnly _o_) {
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = roleid - _o_.roleid;
if (0 != _c_) return _c_;
_c_ = score - _o_.score;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScScoreOnly(); }
}

}
}
