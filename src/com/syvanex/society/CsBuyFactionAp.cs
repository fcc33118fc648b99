/*
 * Carries one int, num, as its only payload; process is empty, so nothing is triggered here when
 * an instance is decoded. Stream layout and all comparison members rest on num alone.
 */
namespace com.syvanex.society
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class CsBuyFactionAp : Protocol
    {
        public const int PROTOCOL_TYPE = 0x140079;
        public int num;

        public CsBuyFactionAp()
        {
        }

        /// <summary>
        /// No range check is made here or in _validator_, so any int, including 0 or a negative, is
        /// stored and written.
        /// </summary>
        public CsBuyFactionAp(int _num_)
        {
            this.num = _num_;
        }

        protected override void process()
        {
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // A single int write, matched by a single int read in unmarshal.
            _os_.marshal(this.num);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.num = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is CsBuyFactionAp)
            {
                CsBuyFactionAp ap = (CsBuyFactionAp) _o1_;
                if (this.num != ap.num)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hash equals num: num 5 hashes to 5.
            return (0 + this.num);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            // num 5 prints as "(5,)".
            builder.Append(this.num).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(CsBuyFactionAp _o_)
        {
            int num = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // Returns num minus the other num: 5 against 8 gives -3, so this message sorts first.
            num = this.num - _o_.num;
            if (num != 0)
            {
                return num;
            }
            return num;
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new CsBuyFactionAp();
            }
        }
    }
}
