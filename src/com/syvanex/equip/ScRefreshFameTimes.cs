/*
 * Carries one int, refreshfametimes, and passes itself to ResearchManager.Response when processed.
 * The wire form is that single int, and equality, hashing, ordering and the text form all reduce
 * to it.
 */
namespace com.syvanex.equip
{
    public class ScRefreshFameTimes : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786463;

        public int refreshfametimes;
        /// <summary>
        /// refreshfametimes stays 0 until unmarshal or the other constructor sets it.
        /// </summary>
        public ScRefreshFameTimes() {
        }
        public ScRefreshFameTimes(int _refreshfametimes_)
        {
            refreshfametimes = _refreshfametimes_; 
        }

        protected override void process() { 
            ResearchManager.Response( this ); 
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_() {
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            _os_.marshal(this.refreshfametimes);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            this.refreshfametimes = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScRefreshFameTimes) {
                ScRefreshFameTimes _o_ = (ScRefreshFameTimes)_o1_;
                if (this.refreshfametimes != _o_.refreshfametimes) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            int __h__ = 0;
            // The hash is the value itself, so a count of 3 hashes to 3.
            __h__ += this.refreshfametimes;
            return __h__;
        }
        public override string ToString() {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            // The text form is (3,) for a value of 3.
            __sb__.Append(this.refreshfametimes).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }
        /// <summary>
        /// Returns the plain difference of the two values: 3 against 5 gives -2. The second check
        /// leaves the result unchanged.
        /// </summary>
        public int CompareTo(ScRefreshFameTimes _o_) {
            if (_o_ == this) return 0;
            int __ret__ = 0;
            __ret__ = this.refreshfametimes - _o_.refreshfametimes;
            if (0 != __ret__) return __ret__;
            return __ret__;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScRefreshFameTimes(); }
        };

    }
}
