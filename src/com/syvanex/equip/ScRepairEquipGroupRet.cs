/*
 * Carries three ints, id, retcode and cost, and passes itself to EquipManager.Response when
 * processed. They go on the wire in that order, and unmarshal reads them back the same way.
 * ScRepairItemRet has the same fields and methods, and their type constants differ.
 */
namespace com.syvanex.equip
{
    public class ScRepairEquipGroupRet : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786444;

        public int id;
        public int retcode;
        public int cost;
        /// <summary>
        /// All fields start at 0 until unmarshal or the three-argument constructor sets them.
        /// </summary>
        public ScRepairEquipGroupRet()
        {
        }
        public ScRepairEquipGroupRet(int _id_, int _retcode_, int _cost_) { 
            id = _id_; 
            retcode = _retcode_; 
            cost = _cost_; 
        }

        protected override void process() { 
            EquipManager.Response( this ); 
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_() {
            return true;
        }
        /// <summary>
        /// No field tags are written, so the three values must keep this order in both directions.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            _os_.marshal(this.id);
            _os_.marshal(this.retcode);
            _os_.marshal(this.cost);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            this.id = _os_.unmarshal_int();
            this.retcode = _os_.unmarshal_int();
            this.cost = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScRepairEquipGroupRet) {
                ScRepairEquipGroupRet _o_ = (ScRepairEquipGroupRet)_o1_;
                if (this.id != _o_.id) return false;
                if (this.retcode != _o_.retcode) return false;
                if (this.cost != _o_.cost) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            // Sum of the three fields: id 8, retcode 0 and cost 250 give 258.
            int __h__ = 0;
            __h__ += this.id;
            __h__ += this.retcode;
            __h__ += this.cost;
            return __h__;
        }
        public override string ToString() {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            // Yields text such as (8,0,250,).
            __sb__.Append("(");
            __sb__.Append(this.id).Append(",");
            __sb__.Append(this.retcode).Append(",");
            __sb__.Append(this.cost).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }
        /// <summary>
        /// Compares id, then retcode, then cost, returning the first nonzero difference: (8,0,250)
        /// against (8,1,0) returns -1 from retcode.
        /// </summary>
        public int CompareTo(ScRepairEquipGroupRet _o_) {
            if (_o_ == this) return 0;
            int __ret__ = 0;
            __ret__ = this.id - _o_.id;
            if (0 != __ret__) return __ret__;
            __ret__ = this.retcode - _o_.retcode;
            if (0 != __ret__) return __ret__;
            __ret__ = this.cost - _o_.cost;
            if (0 != __ret__) return __ret__;
            return __ret__;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScRepairEquipGroupRet(); }
        };

    }
}
