/*
 * Defines message type 1245306 with no fields, so marshal and unmarshal return the stream without
 * writing or reading anything.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight {
  public class CsRankHistory : Protocol {
    
    public const int PROTOCOL_TYPE = 1245306; 

    public CsRankHistory () {
    }

    protected override void process() {
    }

    public override int getType() {
      return 1245306;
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
    /// Any two CsRankHistory instances are equal, in line with the constant hash of 0.
    /// </summary>
    public override bool Equals(Object _o1_) {
      if (_o1_ == this) {
         return true;
      } else if (_o1_ is CsRankHistory) {
        return true;
      }
      return false;
    }

    public override int GetHashCode() {
      int _h_ = 0;
      return _h_;
    }

    /// <summary>
    /// With no fields this yields "()".
    /// </summary>
    public override String ToString() {
      System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
      _sb_.Append("(");
      _sb_.Append(")");
      return _sb_.ToString();
    }

    /// <summary>
    /// Returns 0 in every case, since there is nothing to compare.
    /// </summary>
    public int CompareTo(CsRankHistory _o_) {
      if (_o_ == this) return 0;
      int _c_ = 0;
      return _c_;
    }
    public class Factory : IFactory {
       public Factory() {}
       public Protocol Create() { return new CsRankHistory(); }
    }
  }

}
