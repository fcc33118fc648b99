/*
 * Packs an id and a room id into message type 1245195, written to an OctetsStream as two ints in
 * field order and read back in that same order.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsInvite : Protocol {
    
    public const int PROTOCOL_TYPE = 1245195; 
    public int id;
    public int roomid;

    public CsInvite () {
    }

    public CsInvite (
      int _id_,
      int _roomid_
    ) {
      this.id = _id_;
      this.roomid = _roomid_;
    }

    protected override void process() {
    }

    /// <summary>
    /// Returns the same literal as PROTOCOL_TYPE, so the two must be changed together.
    /// </summary>
    public override int getType() {
      return 1245195;
    }

    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.id);
      _os_.marshal(this.roomid);
      return _os_;
    }

    /// <summary>
    /// Reads the fields in the order marshal writes them; swapping these two lines would swap id
    /// and roomid on the receiving side.
    /// </summary>
    public override OctetsStream unmarshal(OctetsStream _os_) {
		this.id= _os_.unmarshal_int();
		this.roomid= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsInvite) {
        CsInvite _o_ = (CsInvite)_o1_;
        if (this.id != _o_.id) return false;
        if (this.roomid != _o_.roomid) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Sums the fields, so (7,3) and (3,7) both hash to 10 while Equals still tells them apart.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.id;
      _h_ += this.roomid;
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.id).Append(",");
      _sb_.Append(this.roomid).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Orders by id, then by roomid, and returns the raw difference: (5,2) against (5,9) gives 0
    /// for id, then -7.
    /// </summary>
    public int CompareTo(CsInvite _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.id - _o_.id;
      if (0 != _c_) return _c_;
      _c_ = this.roomid - _o_.roomid;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsInvite(); }
    }
  }

}
