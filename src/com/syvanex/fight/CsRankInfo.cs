/*
 * Defines message type 1245244 with no fields, so marshal and unmarshal hand the stream back
 * without writing or reading any data.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsRankInfo : Protocol {
    
    public const int PROTOCOL_TYPE = 1245244; 

    public CsRankInfo () {
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245244;
    }

    public bool _validator_() {
      bool _ret_ = true;
      return _ret_;
    }

    public override OctetsStream marshal(OctetsStream _os_) {
      return _os_;
    }

    public override OctetsStream unmarshal(OctetsStream _os_) {
      return _os_;
    }

    /// <summary>
    /// Any CsRankInfo equals any other, in keeping with a hash of 0.
    /// </summary>
    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsRankInfo) {
        return true;
      }
      return false;
    }

    public override int GetHashCode() {
      int _h_ = 0;
      return _h_;
    }

    /// <summary>
    /// With no fields the result is "()".
    /// </summary>
    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Returns 0 for every pair, since no field exists to order by.
    /// </summary>
    public int CompareTo(CsRankInfo _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsRankInfo(); }
    }
  }

}
