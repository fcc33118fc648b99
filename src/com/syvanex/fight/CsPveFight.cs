/*
 * Carries a level id and a needcreate flag as message type 1245287, two ints written and read in
 * field order, with no handling of its own in process.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsPveFight : Protocol {
    
    public const int PROTOCOL_TYPE = 1245287; 
    public int levelid; //关卡ID
    /// <summary>
    /// Sent as a plain int; nothing here limits it to any range.
    /// </summary>
    public int needcreate;

    public CsPveFight () {
    }

    public CsPveFight (
      int _levelid_,
      int _needcreate_
    ) {
      this.levelid = _levelid_;
      this.needcreate = _needcreate_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245287;
    }

    /// <summary>
    /// Accepts every instance, so levelid and needcreate are not range-checked.
    /// </summary>
    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.levelid);
      _os_.marshal(this.needcreate);
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
		// Mirrors marshal's order: levelid first, then needcreate.
		this.levelid= _os_.unmarshal_int();
		this.needcreate= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsPveFight) {
        CsPveFight _o_ = (CsPveFight)_o1_;
        if (this.levelid != _o_.levelid) return false;
        if (this.needcreate != _o_.needcreate) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Sums the fields: level 10 with needcreate 1 hashes to 11, the same as level 11 with
    /// needcreate 0.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.levelid;
      _h_ += this.needcreate;
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.levelid).Append(",");
      _sb_.Append(this.needcreate).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Orders by levelid, then needcreate, returning the difference: (3,1) against (3,0) gives 1.
    /// </summary>
    public int CompareTo(CsPveFight _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.levelid - _o_.levelid;
      if (0 != _c_) return _c_;
      _c_ = this.needcreate - _o_.needcreate;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsPveFight(); }
    }
  }

}
