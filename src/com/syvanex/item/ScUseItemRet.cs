/*
 * Pairs an item id with a result code, both written and read as ints in that order. Its process
 * does nothing, so a processed instance has no effect in this class. Equals, GetHashCode and
 * CompareTo use both fields, and Factory makes the blank instance that unmarshal fills.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.item
{
    public class ScUseItemRet : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 983045;
        public Int32 itemid;
        public Int32 retcode;

        public ScUseItemRet()
        {
        }

        public ScUseItemRet(Int32 _itemid_, Int32 _retcode_)
        {
            this.itemid = _itemid_;
            this.retcode = _retcode_;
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
            // itemid comes before retcode on the wire, and unmarshal reads them in the same order.
            _os_.marshal(itemid);
            _os_.marshal(retcode);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            itemid = _os_.unmarshal_int();
            retcode = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScUseItemRet)
            {
                ScUseItemRet _o_ = (ScUseItemRet)_o1_;
                if (itemid != _o_.itemid) return false;
                if (retcode != _o_.retcode) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            __h__ += (int)itemid;
            // The hash is the plain sum: itemid 4 with retcode 1 gives 5, and so does itemid 5
            // with retcode 0.
            __h__ += (int)retcode;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            // Prints as (4,1,) for itemid 4 and retcode 1.
            __sb__.Append(itemid).Append(",");
            __sb__.Append(retcode).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }


        public int CompareTo(ScUseItemRet _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // itemid decides first, and retcode is compared only when the ids match; e.g. (4,2)
            // against (4,0) gives 2.
            c = (int)(itemid - _o_.itemid);
            if (0 != c) return c;
            c = (int)(retcode - _o_.retcode);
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
                return new ScUseItemRet();
            }
        }

    }
}
