/*
 * Invites a player to a ranked match as message type 1245220, carrying the invitee id and a rank
 * type as two ints in field order, with three named rank-type values.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsRankInvite : Protocol {
    
    public const int PROTOCOL_TYPE = 1245220; 
    /// <summary>
    /// Named values 0, 1 and 2 for ranktype; marshal sends ranktype unchanged and _validator_ does
    /// not check it against them.
    /// </summary>
    public const int TYPE_NORMAL = 0;
    public const int TYPE_SUPER = 1;
    public const int TYPE_LEAGUE = 2;
    public int inviteeid;
    public int ranktype;

    public CsRankInvite () {
    }

    public CsRankInvite (
      int _inviteeid_,
      int _ranktype_
    ) {
      this.inviteeid = _inviteeid_;
      this.ranktype = _ranktype_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245220;
    }

    /// <summary>
    /// Accepts every instance, whatever ranktype holds.
    /// </summary>
    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.inviteeid);
      _os_.marshal(this.ranktype);
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
		// Reads inviteeid, then ranktype, matching marshal.
		this.inviteeid= _os_.unmarshal_int();
		this.ranktype= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsRankInvite) {
        CsRankInvite _o_ = (CsRankInvite)_o1_;
        if (this.inviteeid != _o_.inviteeid) return false;
        if (this.ranktype != _o_.ranktype) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Sums the fields: invitee 40 with type 2 hashes to 42, as does invitee 42 with type 0.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.inviteeid;
      _h_ += this.ranktype;
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.inviteeid).Append(",");
      _sb_.Append(this.ranktype).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Orders by inviteeid first; ranktype decides only on a tie, so (40,2) against (40,0) returns
    /// 2.
    /// </summary>
    public int CompareTo(CsRankInvite _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.inviteeid - _o_.inviteeid;
      if (0 != _c_) return _c_;
      _c_ = this.ranktype - _o_.ranktype;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsRankInvite(); }
    }
  }

}
