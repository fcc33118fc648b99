/*
 * Carries a pair of ints, viplevel then cashall, and on processing passes both to
 * RechargeData.Sync. marshal and unmarshal walk the fields in that same order, and Equals,
 * GetHashCode, ToString and CompareTo follow it too.
 */
namespace com.syvanex.shop
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class ScVipCashSync : Protocol
    {
        public const int PROTOCOL_TYPE = 0x10001e;
        public int viplevel;
        public int cashall;

        public ScVipCashSync()
        {
        }

        public ScVipCashSync(int _viplevel_, int _cashall_)
        {
            this.viplevel = _viplevel_;
            this.cashall = _cashall_;
        }

        protected override void process()
        {
            RechargeData.Sync(this.viplevel, this.cashall);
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
            // Both ends must use this order. Both fields are plain ints, so swapping the two
            // writes without changing unmarshal would silently exchange the values.
            _os_.marshal(this.viplevel);
            _os_.marshal(this.cashall);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.viplevel = _os_.unmarshal_int();
            this.cashall = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScVipCashSync)
            {
                ScVipCashSync sync = (ScVipCashSync) _o1_;
                if (this.viplevel != sync.viplevel)
                {
                    return false;
                }
                if (this.cashall != sync.cashall)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int num = 0;
            num += this.viplevel;
            // The hash is the plain sum: viplevel 3 with cashall 500 gives 503. Pairs with the
            // same sum, such as 4 and 499, share a hash, and Equals then tells them apart.
            return (num + this.cashall);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            builder.Append(this.viplevel).Append(",");
            // Each value is followed by a comma, so that pair prints as "(3,500,)".
            builder.Append(this.cashall).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(ScVipCashSync _o_)
        {
            int viplevel = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // viplevel decides first and cashall only breaks ties. Levels 2 against 5 give -3 at
            // once, while equal levels with cashall 900 against 300 give 600.
            viplevel = this.viplevel - _o_.viplevel;
            if (viplevel != 0)
            {
                return viplevel;
            }
            viplevel = this.cashall - _o_.cashall;
            if (viplevel != 0)
            {
                return viplevel;
            }
            return viplevel;
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScVipCashSync();
            }
        }
    }
}
