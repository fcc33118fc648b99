/*
 * Carries a map of int keys to int values named guns, written as a compact count followed by a key
 * int and a value int for each entry. When processed, the whole map goes to
 * Strengthener.GunProgress. The parameterless constructor allocates an empty map so unmarshal has
 * something to add to, while the other constructor keeps a reference to the caller's map.
 */
using System.Collections.Generic;

namespace com.syvanex.equip
{
    public class ScGunProgress : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786476;

        public Dictionary<int, int> guns;
        public ScGunProgress()
        {
            this.guns = new Dictionary<int, int>();
        }
        public ScGunProgress(Dictionary<int, int> _guns_)
        {
            this.guns = _guns_;
        }

        protected override void process()
        {
            Strengthener.GunProgress(this.guns);
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_()
        {
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            // The count goes first so the reader knows how many pairs follow, and an empty map
            // writes only the count 0. For example, {7:2, 9:5} writes 2, 7, 2, 9, 5, with pair
            // order following the dictionary's enumeration.
            _os_.compact_uint32(this.guns.Count);
            foreach (KeyValuePair<int, int> e in this.guns)
            {
                _os_.marshal(e.Key);
                _os_.marshal(e.Value);
            }
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            // Reads the count, then that many key-value pairs, adding each to the existing map; a
            // key repeated in the stream makes Dictionary.Add throw.
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                int _k_ = _os_.unmarshal_int();
                int _v_ = _os_.unmarshal_int();
                this.guns.Add(_k_, _v_);
            }
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScGunProgress)
            {
                ScGunProgress _o_ = (ScGunProgress)_o1_;
                if (!this.guns.Equals(_o_.guns)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int __h__ = 0;
            __h__ += this.guns.GetHashCode();
            return __h__;
        }
        public override string ToString()
        {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            __sb__.Append(this.guns).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            /// <summary>
            /// Returns an instance whose map is already allocated and empty.
            /// </summary>
            public xio.Protocol Create() { return new ScGunProgress(); }
        };

    }
}
