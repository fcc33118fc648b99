/*
 * Carries three ints, partsid, number and gunid, written and read in that order, and on processing
 * passes itself to Strengthener.Response. Equality, hashing, ordering and the text form use all
 * three fields, and validation always succeeds.
 */
namespace com.syvanex.equip
{
    public class ScPartsHecheng : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786488;

        public int partsid;
        public int number;
        public int gunid;

        /// <summary>
        /// All three fields start at 0.
        /// </summary>
        public ScPartsHecheng()
        {
        }
        public ScPartsHecheng(int _partsid_, int _number_, int _gunid_) { 
            this.partsid = _partsid_; 
            this.number = _number_; 
            this.gunid = _gunid_; 
        }

        protected override void process()
        {
            Strengthener.Response(this);
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_() {
            return true;
        }
        /// <summary>
        /// The order partsid, number, gunid must be the same here and in unmarshal, since the
        /// reader takes ints by position.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            _os_.marshal(this.partsid);
            _os_.marshal(this.number);
            _os_.marshal(this.gunid);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            this.partsid = _os_.unmarshal_int();
            this.number = _os_.unmarshal_int();
            this.gunid = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScPartsHecheng) {
                ScPartsHecheng _o_ = (ScPartsHecheng)_o1_;
                if (this.partsid != _o_.partsid) return false;
                if (this.number != _o_.number) return false;
                if (this.gunid != _o_.gunid) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            // Adds the three fields: partsid 100, number 2 and gunid 7 hash to 109.
            int __h__ = 0;
            __h__ += this.partsid;
            __h__ += this.number;
            __h__ += this.gunid;
            return __h__;
        }
        public override string ToString() {
            // Output looks like (100,2,7,).
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            __sb__.Append(this.partsid).Append(",");
            __sb__.Append(this.number).Append(",");
            __sb__.Append(this.gunid).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }
        /// <summary>
        /// Compares partsid, then number, then gunid, returning the first nonzero difference:
        /// (100,2,7) against (100,5,1) returns -3 from number and never reaches gunid.
        /// </summary>
        public int CompareTo(ScPartsHecheng _o_) {
            if (_o_ == this) return 0;
            int __ret__ = 0;
            __ret__ = this.partsid - _o_.partsid;
            if (0 != __ret__) return __ret__;
            __ret__ = this.number - _o_.number;
            if (0 != __ret__) return __ret__;
            __ret__ = this.gunid - _o_.gunid;
            if (0 != __ret__) return __ret__;
            return __ret__;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScPartsHecheng(); }
        };

    }
}
