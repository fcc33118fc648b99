/*
 * Carries one int, desttime: marshal writes it, unmarshal reads it back, and process passes the
 * value on to ActivityManager.VipCardSync. Equality, hashing, text form and ordering all rest on
 * that single field.
 */
namespace com.syvanex.shop
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class ScVipCardSync : Protocol
    {
        public const int PROTOCOL_TYPE = 0x100016;
        public int desttime;

        public ScVipCardSync()
        {
        }

        public ScVipCardSync(int _desttime_)
        {
            this.desttime = _desttime_;
        }

        protected override void process()
        {
            ActivityManager.VipCardSync(this.desttime);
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
            // The single int is the whole payload, and unmarshal must read exactly one int back.
            _os_.marshal(this.desttime);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.desttime = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScVipCardSync)
            {
                ScVipCardSync sync = (ScVipCardSync) _o1_;
                if (this.desttime != sync.desttime)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is the field itself, so equal messages hash alike; desttime 3600 hashes to
            // 3600.
            return (0 + this.desttime);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            // A comma follows every field, so desttime 3600 prints as "(3600,)".
            builder.Append(this.desttime).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(ScVipCardSync _o_)
        {
            int num = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // Returns the raw difference rather than -1, 0 or 1: desttime 10 against 4 gives 6, so
            // only its sign should be read as the order.
            num = this.desttime - _o_.desttime;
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
                return new ScVipCardSync();
            }
        }
    }
}
