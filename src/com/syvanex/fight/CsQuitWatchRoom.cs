/*
 * Leaves a watched room as message type 1245254, carrying only the room id as one int, with no
 * handling of its own in process.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsQuitWatchRoom : Protocol {
    
    public const int PROTOCOL_TYPE = 1245254; 
    public int roomid;

    public CsQuitWatchRoom () {
    }

    public CsQuitWatchRoom (
      int _roomid_
    ) {
      this.roomid = _roomid_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245254;
    }

    /// <summary>
    /// Accepts every instance; roomid is not checked.
    /// </summary>
    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.roomid);
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
		// Reads the one int that marshal writes.
		this.roomid= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsQuitWatchRoom) {
        CsQuitWatchRoom _o_ = (CsQuitWatchRoom)_o1_;
        if (this.roomid != _o_.roomid) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// The hash is roomid itself, so room 12 hashes to 12.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.roomid;
      return _h_;
    }

    /// <summary>
    /// Room 12 prints as "(12,)".
    /// </summary>
    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.roomid).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Returns the roomid difference: 12 against 20 gives -8.
    /// </summary>
    public int CompareTo(CsQuitWatchRoom _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.roomid - _o_.roomid;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsQuitWatchRoom(); }
    }
  }

}
