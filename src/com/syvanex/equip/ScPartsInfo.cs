/*
 * Carries two int-to-int maps, parts and transformgun, and passes itself to
 * ResearchManager.Response when processed. Each map goes on the wire as a compact count followed
 * by its key and value ints, with parts before transformgun, and unmarshal reads them back in that
 * same order. The parameterless constructor allocates both maps because unmarshal only adds to
 * them.
 */
using System.Collections.Generic;

namespace com.syvanex.equip
{
    public class ScPartsInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786456;

        public Dictionary<int, int> parts;
        public Dictionary<int, int> transformgun;
        public ScPartsInfo()
        {
            this.parts = new Dictionary<int, int>();
            this.transformgun = new Dictionary<int, int>();
        }
        /// <summary>
        /// Stores the caller's maps by reference, so later changes to them show up in this message.
        /// </summary>
        public ScPartsInfo(Dictionary<int, int> _parts_,Dictionary<int, int> _transformgun_) { 
            this.parts = _parts_; 
            this.transformgun = _transformgun_; 
        }

        protected override void process()
        { 
            ResearchManager.Response( this ); 
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_() {
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            // For example, parts {3:10} with an empty transformgun writes 1, 3, 10, then 0. The
            // second count is what lets the reader tell where the first map ends.
            _os_.compact_uint32(this.parts.Count);
            foreach (KeyValuePair<int, int> e in this.parts) {
                _os_.marshal(e.Key);
                _os_.marshal(e.Value);
            }
            _os_.compact_uint32(this.transformgun.Count);
            foreach (KeyValuePair<int, int> e in this.transformgun) {
                _os_.marshal(e.Key);
                _os_.marshal(e.Value);
            }
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            // Entries are added to whatever the map already holds, and a key that appears twice in
            // the same section makes Dictionary.Add throw.
            for(int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                int _k_ = _os_.unmarshal_int();
                int _v_ = _os_.unmarshal_int();
                this.parts.Add( _k_, _v_ );
            }
            // This count is read only after every parts pair has been consumed, so it starts at
            // the right position.
            for(int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                int _k_ = _os_.unmarshal_int();
                int _v_ = _os_.unmarshal_int();
                this.transformgun.Add( _k_, _v_ );
            }
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScPartsInfo) {
                ScPartsInfo _o_ = (ScPartsInfo)_o1_;
                if (!this.parts.Equals(_o_.parts)) return false;
                if (!this.transformgun.Equals(_o_.transformgun)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            int __h__ = 0;
            __h__ += this.parts.GetHashCode();
            __h__ += this.transformgun.GetHashCode();
            return __h__;
        }
        public override string ToString() {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            __sb__.Append(this.parts).Append(",");
            __sb__.Append(this.transformgun).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            /// <summary>
            /// Returns an instance with both maps allocated and empty.
            /// </summary>
            public xio.Protocol Create() { return new ScPartsInfo(); }
        };

    }
}
