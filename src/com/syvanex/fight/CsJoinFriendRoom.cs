/*
 * Carries a friend id and a password as message type 1245233; marshal writes the id as an int and
 * then the password as a utf-16 string, and unmarshal reads them back in that order.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsJoinFriendRoom : Protocol {
    
    public const int PROTOCOL_TYPE = 1245233; 
    public int friendid;
    public string password; // utf16 原始字节流.

    /// <summary>
    /// Starts password as an empty string so that Equals, GetHashCode, ToString and marshal, which
    /// all dereference it, work on a blank instance made by Factory.
    /// </summary>
    public CsJoinFriendRoom () {
      password = String.Empty;
    }

    /// <summary>
    /// Stores the password as given; callers must pass a non-null string for the same reason.
    /// </summary>
    public CsJoinFriendRoom (
      int _friendid_,
      string _password_
    ) {
      this.friendid = _friendid_;
      this.password = _password_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245233;
    }

    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.friendid);
      _os_.marshal(this.password, "utf-16"); // utf16 原始字节流.
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
		this.friendid= _os_.unmarshal_int();
		// Uses the same "utf-16" name as marshal so both sides agree on the byte form of the text.
		this.password= _os_.unmarshal_String("utf-16");
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsJoinFriendRoom) {
        CsJoinFriendRoom _o_ = (CsJoinFriendRoom)_o1_;
        if (this.friendid != _o_.friendid) return false;
        if (!this.password.Equals(_o_.password)) return false;
        return true;
      }
      return false;
    }

    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.friendid;
      _h_ += this.password.GetHashCode();
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.friendid).Append(",");
      // Shows only "T" and the password length, so (12,"abc") prints as "(12,T3,)" and the text
      // stays out.
      _sb_.Append("T").Append(this.password.Length).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsJoinFriendRoom(); }
    }
  }

}
