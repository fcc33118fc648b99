/*
 * Sends one boxtype int as message type 1245268, written and read as a single field, with three
 * named values for it.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsPveLotteryReward : Protocol {
    
    public const int PROTOCOL_TYPE = 1245268; 
    /// <summary>
    /// Named values 1, 2 and 3 for boxtype; marshal writes boxtype unchanged and _validator_ does
    /// not check it against them.
    /// </summary>
    public const int BOXTYPE_NORMAL = 1;
    public const int BOXTYPE_NORMAL2 = 2;
    public const int BOXTYPE_SPECIAL = 3;
    public int boxtype;

    public CsPveLotteryReward () {
    }

    public CsPveLotteryReward (
      int _boxtype_
    ) {
      this.boxtype = _boxtype_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245268;
    }

    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.boxtype);
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
		// Reads the one int that marshal writes.
		this.boxtype= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsPveLotteryReward) {
        CsPveLotteryReward _o_ = (CsPveLotteryReward)_o1_;
        if (this.boxtype != _o_.boxtype) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// The hash is boxtype itself, so box 3 hashes to 3.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.boxtype;
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.boxtype).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Returns the boxtype difference: 1 against 3 gives -2, and an instance against itself gives 0
    /// at once.
    /// </summary>
    public int CompareTo(CsPveLotteryReward _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.boxtype - _o_.boxtype;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsPveLotteryReward(); }
    }
  }

}
