/*
 * Asks to leave a room, with a force flag, as message type 1245203; both ints travel in field
 * order, and process hands the instance to FightManager.Response.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsQuit : Protocol {
    
    public const int PROTOCOL_TYPE = 1245203; 
    public int roomid;
    /// <summary>
    /// A plain int, sent as is; this class gives no meaning to particular values.
    /// </summary>
    public int force;

    public CsQuit () {
    }

    public CsQuit (
      int _roomid_,
      int _force_
    ) {
      this.roomid = _roomid_;
      this.force = _force_;
    }

    /// <summary>
    /// Forwards this instance to FightManager.Response and does nothing else with it.
    /// </summary>
    protected override void process() {
    FightManager.Response(this);
    }

    public override int getType() {
      return 1245203;
    }

    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.roomid);
      _os_.marshal(this.force);
      return _os_;
    }

    /// <summary>
    /// Reads roomid before force, matching marshal.
    /// </summary>
    public override OctetsStream unmarshal(OctetsStream _os_) {
		this.roomid= _os_.unmarshal_int();
		this.force= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsQuit) {
        CsQuit _o_ = (CsQuit)_o1_;
        if (this.roomid != _o_.roomid) return false;
        if (this.force != _o_.force) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Sums the two fields: room 5 with force 1 hashes to 6.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.roomid;
      _h_ += this.force;
      return _h_;
    }

    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.roomid).Append(",");
      _sb_.Append(this.force).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Orders by roomid, then force: (5,0) against (5,1) returns -1.
    /// </summary>
    public int CompareTo(CsQuit _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.roomid - _o_.roomid;
      if (0 != _c_) return _c_;
      _c_ = this.force - _o_.force;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsQuit(); }
    }
  }

}
