/*
 * Carries two ints, roleid then reliveid, which marshal writes and unmarshal reads in that fixed
 * order, so reordering either side breaks decoding on the other. process gives the decoded message
 * to ClientManager.Response. The nested Factory creates a zeroed instance for unmarshal.
 */
namespace com.syvanex.gclient {
using System.Text;
using com.syvanex.io;
using xio;


public class ScReliveOthers : xio.Protocol {
public const int PROTOCOL_TYPE = 1441980;

public int roleid;
public int reliveid;



public ScReliveOthers() {
roleid = 0;
reliveid = 0;
}

public ScReliveOthers(int _roleid_, int _reliveid_) {
roleid = _roleid_;
reliveid = _reliveid_;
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
_os_.marshal(reliveid);
return _os_;
}

public override OctetsStream unmarshal(OctetsStream _os_){
roleid= _os_.unmarshal_int();
reliveid= _os_.unmarshal_int();
return _os_;
}

public override bool Equals(object _o1_) {
if (_o1_ == this) return true;
if(_o1_ is ScReliveOthers){ 
ScReliveOthers _o_ = (ScReliveOthers)_o1_;
if(roleid != _o_.roleid) return false;
if(reliveid != _o_.reliveid) return false;
return true;
}
return false;
}

/// <summary>
/// Sums both fields, e.g. roleid 3 and reliveid 5 give 8.
/// </summary>
public override int GetHashCode() {
int _h_ = 0;
_h_ += roleid;
_h_ += reliveid;
return _h_;
}

public override string ToString() {
StringBuilder _sb_ = new StringBuilder();
_sb_.Append("(");
_sb_.Append(roleid).Append(",");
_sb_.Append(reliveid).Append(",");
_sb_.Append(")");
return _sb_.ToString();
}

/// <summary>
/// Orders by roleid first and uses reliveid only on a tie; with roleid 4 against 4 and reliveid 9
/// against 2, the result is 7.
/// </summary>
public int CompareTo(ScReliveOthers _o_) {
if (_o_ == this) return 0;
int _c_ = 0;
_c_ = roleid - _o_.roleid;
if (0 != _c_) return _c_;
_c_ = reliveid - _o_.reliveid;
if (0 != _c_) return _c_;
return _c_;
}

public class Factory : IFactory {
public Factory() { }
public Protocol Create() { return new ScReliveOthers(); }
}

}
}
