/*
 * Wraps a single GunPart and hands itself to PartWindow.OnProcess when processed. Marshalling,
 * validation, equality, hashing and text all delegate to that GunPart, so the wire form is exactly
 * what GunPart writes.
 */
namespace com.syvanex.equip
{
    public class ScOneGunParts : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786495;

        public GunPart parts;
        public ScOneGunParts() {
            this.parts = new GunPart();
        }
        public ScOneGunParts(GunPart _parts_) { 
            this.parts = _parts_; 
        }

        protected override void process() { 
            PartWindow.OnProcess( this ); 
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_() {
            // Valid only when the wrapped GunPart reports itself valid.
            if (false == this.parts._validator_()) return false;
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            _os_.marshal(this.parts);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            // Fills the existing parts object in place instead of creating a new one, so parts
            // must be non-null; the parameterless constructor provides one.
            this.parts.unmarshal(_os_);
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScOneGunParts) {
                ScOneGunParts _o_ = (ScOneGunParts)_o1_;
                if (!this.parts.Equals(_o_.parts)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            int __h__ = 0;
            __h__ += this.parts.GetHashCode();
            return __h__;
        }
        public override string ToString() {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            __sb__.Append(this.parts).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            /// <summary>
            /// Returns an instance that already holds a freshly constructed GunPart for unmarshal
            /// to fill.
            /// </summary>
            public xio.Protocol Create() { return new ScOneGunParts(); }
        };

    }
}
