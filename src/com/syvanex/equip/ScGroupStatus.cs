/*
 * Carries a group id and a status code as two ints, written and read in that order, groupid then
 * status. When processed, the message hands itself to ResearchManager.Response. Equality, hashing,
 * ordering and the text form all use just these two fields, and validation always succeeds.
 */
namespace com.syvanex.equip
{
    public class ScGroupStatus : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786452;
        /// <summary>
        /// ACTIVE and NOT_ACTIVE name the values 0 and 1 for status; nothing in this class limits
        /// status to them.
        /// </summary>
        public const int ACTIVE = 0;
        public const int NOT_ACTIVE = 1;

        public int groupid;
        public int status;
        public ScGroupStatus() {
        }
        public ScGroupStatus(int _groupid_,int _status_) {
            groupid = _groupid_;
            status = _status_; 
        }

        protected override void process() { 
            ResearchManager.Response( this ); 
        }
        /// <summary>
        /// Returns the same number as PROTOCOL_TYPE, but written as a literal, so the two must be
        /// changed together.
        /// </summary>
        public override int getType() { return 786452; }
        public bool _validator_() {
            return true;
        }
        /// <summary>
        /// The stream holds no field tags, so this order must match unmarshal exactly or the values
        /// come back swapped.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            _os_.marshal(this.groupid);
            _os_.marshal(this.status);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            this.groupid = _os_.unmarshal_int();
            this.status = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScGroupStatus) {
                ScGroupStatus _o_ = (ScGroupStatus)_o1_;
                if (this.groupid != _o_.groupid) return false;
                if (this.status != _o_.status) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            // Sums the fields: groupid 3 with status 1 gives 4, as does groupid 4 with status 0.
            int __h__ = 0;
            __h__ += this.groupid;
            __h__ += this.status;
            return __h__;
        }
        public override string ToString() {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            // Produces text like (3,1,), with a comma after each field.
            __sb__.Append("(");
            __sb__.Append(this.groupid).Append(",");
            __sb__.Append(this.status).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }
        /// <summary>
        /// Orders by groupid first, then status, returning the difference: groupid 5 against 2
        /// gives 3, and equal groupids fall through to status.
        /// </summary>
        public int CompareTo(ScGroupStatus _o_) {
            if (_o_ == this) return 0;
            int __ret__ = 0;
            __ret__ = this.groupid - _o_.groupid;
            if (0 != __ret__) return __ret__;
            __ret__ = this.status - _o_.status;
            if (0 != __ret__) return __ret__;
            return __ret__;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScGroupStatus(); }
        };

    }
}
