/*
 * Requests a quick join to a cross room as message type 1245310, carrying map id, game mode,
 * special limit, a create-new flag and a line id. Each of the five ints is marshalled in
 * declaration order and unmarshalled in that same order, so the constructor's parameter order, the
 * wire order and the CompareTo precedence all line up.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsQuickJoinCrossRoom : Protocol {
    
    public const int PROTOCOL_TYPE = 1245310; 
    // 地图的id
    public int mapid;
    public int gamemode;
    public int speciallimit;
    // 是否新创建
    public int iscreatenew;
    public int lineid;

    public CsQuickJoinCrossRoom () {
    }

    /// <summary>
    /// Parameters follow the wire order, so a call site reads in the same sequence the bytes are
    /// sent.
    /// </summary>
    public CsQuickJoinCrossRoom (
      int _mapid_,
      int _gamemode_,
      int _speciallimit_,
      int _iscreatenew_,
      int _lineid_
    ) {
      this.mapid = _mapid_;
      this.gamemode = _gamemode_;
      this.speciallimit = _speciallimit_;
      this.iscreatenew = _iscreatenew_;
      this.lineid = _lineid_;
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245310;
    }

    /// <summary>
    /// Accepts every instance; none of the five ints is checked.
    /// </summary>
    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    /// <summary>
    /// The order of these five writes is the wire format; unmarshal must read in the same order.
    /// </summary>
    public override OctetsStream marshal(OctetsStream _os_) {
      _os_.marshal(this.mapid);
      _os_.marshal(this.gamemode);
      _os_.marshal(this.speciallimit);
      _os_.marshal(this.iscreatenew);
      _os_.marshal(this.lineid);
      return _os_;
    }

    /// <summary>
    /// Any field added or moved must be changed here and in marshal together, or every later int
    /// lands in the wrong field.
    /// </summary>
    public override OctetsStream unmarshal(OctetsStream _os_) {
		this.mapid= _os_.unmarshal_int();
		this.gamemode= _os_.unmarshal_int();
		this.speciallimit= _os_.unmarshal_int();
		this.iscreatenew= _os_.unmarshal_int();
		this.lineid= _os_.unmarshal_int();
      return _os_;
    }

    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsQuickJoinCrossRoom) {
        CsQuickJoinCrossRoom _o_ = (CsQuickJoinCrossRoom)_o1_;
        if (this.mapid != _o_.mapid) return false;
        if (this.gamemode != _o_.gamemode) return false;
        if (this.speciallimit != _o_.speciallimit) return false;
        if (this.iscreatenew != _o_.iscreatenew) return false;
        if (this.lineid != _o_.lineid) return false;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Adds all five fields: (1,2,0,1,5) hashes to 9, as does any other set summing to 9.
    /// </summary>
    public override int GetHashCode() {
      int _h_ = 0;
      _h_ += this.mapid;
      _h_ += this.gamemode;
      _h_ += this.speciallimit;
      _h_ += this.iscreatenew;
      _h_ += this.lineid;
      return _h_;
    }

    /// <summary>
    /// For (1,2,0,1,5) this yields "(1,2,0,1,5,)", each value followed by a comma.
    /// </summary>
    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(this.mapid).Append(",");
      _sb_.Append(this.gamemode).Append(",");
      _sb_.Append(this.speciallimit).Append(",");
      _sb_.Append(this.iscreatenew).Append(",");
      _sb_.Append(this.lineid).Append(",");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Compares field by field in wire order and stops at the first difference: (1,2,…) against
    /// (1,3,…) returns -1 without looking at the last three fields.
    /// </summary>
    public int CompareTo(CsQuickJoinCrossRoom _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      _c_ = this.mapid - _o_.mapid;
      if (0 != _c_) return _c_;
      _c_ = this.gamemode - _o_.gamemode;
      if (0 != _c_) return _c_;
      _c_ = this.speciallimit - _o_.speciallimit;
      if (0 != _c_) return _c_;
      _c_ = this.iscreatenew - _o_.iscreatenew;
      if (0 != _c_) return _c_;
      _c_ = this.lineid - _o_.lineid;
      if (0 != _c_) return _c_;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsQuickJoinCrossRoom(); }
    }
  }

}
