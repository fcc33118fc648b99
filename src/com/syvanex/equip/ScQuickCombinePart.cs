/*
 * Carries a gun id and a position as two ints, written and read in that order. On processing it
 * passes itself to PartWindow.OnProcess, as the single-part message does. Equality, hashing,
 * ordering and the text form use both fields.
 */
namespace com.syvanex.equip
{
    public class ScQuickCombinePart : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786510;

        public int gunid;
        public int pos;
        public ScQuickCombinePart()
        {
        }
        public ScQuickCombinePart(int _gunid_,int _pos_)
        {
            this.gunid = _gunid_;
            this.pos = _pos_;
        }

        protected override void process()
        {
            PartWindow.OnProcess( this );
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_() {
            return true;
        }
        /// <summary>
        /// gunid goes first, and unmarshal must read in the same order because values are taken by
        /// position.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            _os_.marshal(this.gunid);
            _os_.marshal(this.pos);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            this.gunid = _os_.unmarshal_int();
            this.pos = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScQuickCombinePart) {
                ScQuickCombinePart _o_ = (ScQuickCombinePart)_o1_;
                if (this.gunid != _o_.gunid) return false;
                if (this.pos != _o_.pos) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            // Sums the fields, so gunid 4 at pos 2 hashes to 6, as does gunid 6 at pos 0.
            int __h__ = 0;
            __h__ += this.gunid;
            __h__ += this.pos;
            return __h__;
        }
        public override string ToString() {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            // Output looks like (4,2,).
            __sb__.Append("(");
            __sb__.Append(this.gunid).Append(",");
            __sb__.Append(this.pos).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }
        /// <summary>
        /// Orders by gunid, then pos: (4,2) against (4,5) returns -3, and the same object returns 0
        /// at once.
        /// </summary>
        public int CompareTo(ScQuickCombinePart _o_) {
            if (_o_ == this) return 0;
            int __ret__ = 0;
            __ret__ = this.gunid - _o_.gunid;
            if (0 != __ret__) return __ret__;
            __ret__ = this.pos - _o_.pos;
            if (0 != __ret__) return __ret__;
            return __ret__;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScQuickCombinePart(); }
        };

    }
}
