/*
 * Carries one 64-bit timestamp, ts, and its process passes ts to RoomServer.Instance.OnPingRet.
 * marshal and unmarshal write and read that single long, and Factory supplies the empty instance
 * that unmarshal fills.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.generial
{
    public class ScPing : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 720900;
        public Int64 ts;

        public ScPing()
        {
        }

        public ScPing(Int64 _ts_)
        {
            this.ts = _ts_;
        }

        protected override void process()
        {
            // ts is the only state this handler reads.
            RoomServer.Instance.OnPingRet(ts);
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
            _os_.marshal(ts);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            ts = _os_.unmarshal_long();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScPing)
            {
                ScPing _o_ = (ScPing)_o1_;
                if (ts != _o_.ts) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // The cast keeps only the low 32 bits of ts in the default unchecked context, e.g. ts
            // 4294967301 (2^32 + 5) hashes to 5.
            __h__ += (Int32)ts;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            __sb__.Append(ts).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }


        public int CompareTo(ScPing _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // The difference is taken as a long and then cast to int; e.g. ts 1500 against 1000
            // yields 500, a positive result meaning this ping sorts after the other.
            c = (int)(ts - _o_.ts);
            if (0 != c) return c;
            return c;
        }

        public class Factory : IFactory
        {
            public Factory()
            {
            }

            public xio.Protocol Create()
            {
                return new ScPing();
            }
        }

    }
}
