/*
 * A message with no fields: marshal and unmarshal leave the stream untouched, and processing
 * passes it to PartCombinePanel.OnProcess. With no state, any two instances are equal, hash to 0
 * and compare as 0.
 */
namespace com.syvanex.equip
{
    public class ScPartsCombineChartNotFing : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786508;

        public ScPartsCombineChartNotFing() { }

        protected override void process() { PartCombinePanel.OnProcess(this); }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_() {
            return true;
        }
        /// <summary>
        /// Writes nothing, so the message body adds no bytes to the stream.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScPartsCombineChartNotFing)
                return true;
            return false;
        }
        public override int GetHashCode() {
            int __h__ = 0;
            return __h__;
        }
        public override string ToString() {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            // The text form is always ().
            __sb__.Append(")");
            return __sb__.ToString();
        }
        /// <summary>
        /// Returns 0 for every argument, in line with Equals treating all instances as equal.
        /// </summary>
        public int CompareTo(ScPartsCombineChartNotFing _o_) {
            if (_o_ == this) return 0;
            int __ret__ = 0;
            return __ret__;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScPartsCombineChartNotFing(); }
        };

    }
}
