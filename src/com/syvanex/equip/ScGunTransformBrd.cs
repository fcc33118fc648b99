/*
 * Carries a role name and a gun id. The name is written as a UTF-16 string and the id as an int,
 * and on processing the message goes to UserManager.Response. The parameterless constructor sets
 * rolename to an empty string, so Equals, GetHashCode and ToString, which all dereference it,
 * don't meet a null name on a blank instance.
 */
namespace com.syvanex.equip
{
    public class ScGunTransformBrd : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786482;

        public string rolename;
        public int gunid;
        public ScGunTransformBrd() { rolename=string.Empty;
        }
        public ScGunTransformBrd(string _rolename_,int _gunid_) { 
            rolename = _rolename_; 
            gunid = _gunid_; 
        }

        protected override void process() { 
            UserManager.Response( this ); 
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_() {
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            // The encoding name must match the one in unmarshal, or the name would be read back as
            // different text.
            _os_.marshal( this.rolename, "utf-16" );
            _os_.marshal(this.gunid);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            this.rolename = _os_.unmarshal_String( "utf-16" );
            this.gunid = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScGunTransformBrd) {
                ScGunTransformBrd _o_ = (ScGunTransformBrd)_o1_;
                // Names compare by string value, using case-sensitive ordinal matching.
                if (!this.rolename.Equals(_o_.rolename)) return false;
                if (this.gunid != _o_.gunid) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            int __h__ = 0;
            __h__ += this.rolename.GetHashCode();
            __h__ += this.gunid;
            return __h__;
        }
        public override string ToString() {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            // Prints the name's length after a T rather than the name itself, so a five-character
            // name with gun 12 shows as (T5,12,).
            __sb__.Append("T").Append(this.rolename.Length).Append(",");
            __sb__.Append(this.gunid).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScGunTransformBrd(); }
        };

    }
}
