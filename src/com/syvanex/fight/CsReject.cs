/*
 * Turns down an invite as message type 1245197, carrying only the inviter's id as one int, with no
 * handling of its own in process.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsReject : Protocol {
    
    public const int PROTOCOL_TYPE = 1245197; 
    public int inviter;

    public CsReject () {
    }

    public CsReject (
      int _inviter_
    ) {
      this.inviter = _inviter_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245197;
    }

    /// <summary>
    /// Accepts every instance; inviter is not checked.
    /// </summary>
    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.inviter);
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
		// Reads the single int that marshal writes.
		this.inviter= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsReject) {
        CsReject _o_ = (CsReject)_o1_;
        if (this.inviter != _o_.inviter) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// The hash is the inviter id itself.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.inviter;
      return _h_;
    }

    /// <summary>
    /// Inviter 30 prints as "(30,)".
    /// </summary>
    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.inviter).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Returns the inviter difference: 30 against 25 gives 5.
    /// </summary>
    public int CompareTo(CsReject _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.inviter - _o_.inviter;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsReject(); }
    }
  }

}
