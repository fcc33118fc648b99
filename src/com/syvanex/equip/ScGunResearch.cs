/*
 * Carries a gun id and a progress value as two ints, written and read in that order, and on
 * processing passes both to Strengthener.GunResearch. Equality, hashing, ordering and the text
 * form all use the two fields.
 */
namespace com.syvanex.equip
{
    public class ScGunResearch : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786478;

        public int gunid;
        public int progress;
        public ScGunResearch()
        {
        }
        public ScGunResearch(int _gunid_, int _progress_)
        {
            this.gunid = _gunid_;
            this.progress = _progress_;
        }

        protected override void process()
        {
            Strengthener.GunResearch(this.gunid, this.progress);
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_()
        {
            return true;
        }
        /// <summary>
        /// gunid is written before progress, and unmarshal reads them back in the same order;
        /// swapping either side alone would exchange the values.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(this.gunid);
            _os_.marshal(this.progress);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            this.gunid = _os_.unmarshal_int();
            this.progress = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScGunResearch)
            {
                ScGunResearch _o_ = (ScGunResearch)_o1_;
                if (this.gunid != _o_.gunid) return false;
                if (this.progress != _o_.progress) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            // Adds the two fields, so gunid 10 with progress 40 hashes to 50, the same as gunid 40
            // with progress 10. Equal messages still get equal hashes.
            int __h__ = 0;
            __h__ += this.gunid;
            __h__ += this.progress;
            return __h__;
        }
        public override string ToString()
        {
            // The text form is (gunid,progress,), for example (10,40,).
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            __sb__.Append(this.gunid).Append(",");
            __sb__.Append(this.progress).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }
        /// <summary>
        /// Compares gunid, then progress, by subtraction: gunid 10 against 12 returns -2 without
        /// looking at progress, and a zero result means both fields match.
        /// </summary>
        public int CompareTo(ScGunResearch _o_)
        {
            if (_o_ == this) return 0;
            int __ret__ = 0;
            __ret__ = this.gunid - _o_.gunid;
            if (0 != __ret__) return __ret__;
            __ret__ = this.progress - _o_.progress;
            if (0 != __ret__) return __ret__;
            return __ret__;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScGunResearch(); }
        };

    }
}
