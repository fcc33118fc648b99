/*
 * Answers a ranked invite as message type 1245222, with a return code and the inviter id written
 * and read as two ints in field order.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsRankInviteResp : Protocol {
    
    public const int PROTOCOL_TYPE = 1245222; 
    /// <summary>
    /// Named values 0 and 1 for retcode; nothing here limits retcode to them.
    /// </summary>
    public const int ACCEPT = 0;
    public const int REJECT = 1;
    public int retcode;
    public int inviterid;

    public CsRankInviteResp () {
    }

    public CsRankInviteResp (
      int _retcode_,
      int _inviterid_
    ) {
      this.retcode = _retcode_;
      this.inviterid = _inviterid_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245222;
    }

    /// <summary>
    /// Accepts every instance, including a retcode other than 0 or 1.
    /// </summary>
    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.retcode);
      _os_.marshal(this.inviterid);
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
		// Reads retcode before inviterid, in the order marshal writes them.
		this.retcode= _os_.unmarshal_int();
		this.inviterid= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsRankInviteResp) {
        CsRankInviteResp _o_ = (CsRankInviteResp)_o1_;
        if (this.retcode != _o_.retcode) return false;
        if (this.inviterid != _o_.inviterid) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Sums retcode and inviterid, so a reject (1) from inviter 30 hashes to 31.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.retcode;
      _h_ += this.inviterid;
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.retcode).Append(",");
      _sb_.Append(this.inviterid).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Orders by retcode, then inviterid: a 0 from inviter 30 against a 1 from inviter 30 returns
    /// -1.
    /// </summary>
    public int CompareTo(CsRankInviteResp _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.retcode - _o_.retcode;
      if (0 != _c_) return _c_;
      _c_ = this.inviterid - _o_.inviterid;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsRankInviteResp(); }
    }
  }

}
