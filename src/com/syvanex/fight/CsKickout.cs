/*
 * Names a room and the id to kick from it as message type 1245204; the two ints travel in field
 * order, and process passes the instance to FightManager.Response.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsKickout : Protocol {
    
    public const int PROTOCOL_TYPE = 1245204; 
    public int roomid;
    public int kickoutid;

    public CsKickout () {
    }

    public CsKickout (
      int _roomid_,
      int _kickoutid_
    ) {
      this.roomid = _roomid_;
      this.kickoutid = _kickoutid_;
    }

    /// <summary>
    /// Passes this instance on to FightManager.Response; the class does nothing else with it.
    /// </summary>
    protected override void process() {
    FightManager.Response(this);
    }

    public override int getType() {
      return 1245204;
    }

    /// <summary>
    /// Accepts every instance: no field is checked.
    /// </summary>
    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.roomid);
      _os_.marshal(this.kickoutid);
      return _os_;
    }

    /// <summary>
    /// Reads roomid first, then kickoutid, in the order marshal writes them.
    /// </summary>
    public override OctetsStream unmarshal(OctetsStream _os_) {
		this.roomid= _os_.unmarshal_int();
		this.kickoutid= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsKickout) {
        CsKickout _o_ = (CsKickout)_o1_;
        if (this.roomid != _o_.roomid) return false;
        if (this.kickoutid != _o_.kickoutid) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Sums both ids, so room 4 with kickoutid 6 and room 6 with kickoutid 4 both hash to 10.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.roomid;
      _h_ += this.kickoutid;
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.roomid).Append(",");
      _sb_.Append(this.kickoutid).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Compares roomid first and looks at kickoutid only on a tie: (2,9) against (2,5) returns 4.
    /// </summary>
    public int CompareTo(CsKickout _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.roomid - _o_.roomid;
      if (0 != _c_) return _c_;
      _c_ = this.kickoutid - _o_.kickoutid;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsKickout(); }
    }
  }

}
