/*
 * Sets or clears ready state for a ranked match as message type 1245230, sending the ready flag
 * and the rank type as two ints in field order.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsRankReady : Protocol {
    
    public const int PROTOCOL_TYPE = 1245230; 
    /// <summary>
    /// Named values 0 and 1 for ready; marshal sends ready unchanged and _validator_ does not check
    /// it against them.
    /// </summary>
    public const int READY = 0;
    public const int CANCEL_READY = 1;
    public int ready;
    public int ranktype;

    public CsRankReady () {
    }

    public CsRankReady (
      int _ready_,
      int _ranktype_
    ) {
      this.ready = _ready_;
      this.ranktype = _ranktype_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245230;
    }

    /// <summary>
    /// Accepts every instance, whatever ready and ranktype hold.
    /// </summary>
    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.ready);
      _os_.marshal(this.ranktype);
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
		// Reads ready, then ranktype, matching the write order in marshal.
		this.ready= _os_.unmarshal_int();
		this.ranktype= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsRankReady) {
        CsRankReady _o_ = (CsRankReady)_o1_;
        if (this.ready != _o_.ready) return false;
        if (this.ranktype != _o_.ranktype) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Sums the fields: cancel (1) with type 2 hashes to 3, like ready (0) with type 3.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.ready;
      _h_ += this.ranktype;
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.ready).Append(",");
      _sb_.Append(this.ranktype).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Orders by ready first, then ranktype: (0,2) against (1,0) returns -1 without looking at
    /// ranktype.
    /// </summary>
    public int CompareTo(CsRankReady _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.ready - _o_.ready;
      if (0 != _c_) return _c_;
      _c_ = this.ranktype - _o_.ranktype;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsRankReady(); }
    }
  }

}
