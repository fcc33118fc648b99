/*
 * Carries a room id and a password as message type 1245187; the id travels as an int ahead of the
 * password as a utf-16 string, and unmarshal reads them back in that same order.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsJoinRoom : Protocol {
    
    public const int PROTOCOL_TYPE = 1245187; 
    public int roomid;
    public string password; // utf16 原始字节流.

    /// <summary>
    /// An empty password keeps Equals, GetHashCode, ToString and marshal from dereferencing null on
    /// a Factory-made instance.
    /// </summary>
    public CsJoinRoom () {
      password = String.Empty;
    }

    public CsJoinRoom (
      int _roomid_,
      string _password_
    ) {
      this.roomid = _roomid_;
      this.password = _password_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245187; // 0x130003
    }

    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.roomid);
      _os_.marshal(this.password, "utf-16"); // utf16 原始字节流.
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
		this.roomid= _os_.unmarshal_int();
		// Decodes with the same "utf-16" name that marshal writes with.
		this.password= _os_.unmarshal_String("utf-16");
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsJoinRoom) {
        CsJoinRoom _o_ = (CsJoinRoom)_o1_;
        if (this.roomid != _o_.roomid) return false;
        if (!this.password.Equals(_o_.password)) return false;
        return true;
      }
      return false;
    }

    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.roomid;
      // Adds roomid to the string's hash code, so equal ids and equal passwords give equal hashes.
      _h_ += this.password.GetHashCode();
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.roomid).Append(",");
      // Prints the length, not the text: room 8 with "pw" gives "(8,T2,)".
      _sb_.Append("T").Append(this.password.Length).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsJoinRoom(); }
    }
  }

}
