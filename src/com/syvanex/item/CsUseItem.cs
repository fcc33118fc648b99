/*
 * Carries a single item id, written and read as one int; its process does nothing, so handling an
 * instance triggers nothing in this class. Equals, GetHashCode and CompareTo look only at itemid,
 * and Factory builds the blank instance that unmarshal fills.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.item
{
    public class CsUseItem : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 983044;
        public int itemid;

        public CsUseItem()
        {
        }

        public CsUseItem(int _itemid_)
        {
            this.itemid = _itemid_;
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
            // This one int is the whole payload, so marshal and unmarshal must stay one-for-one.
            _os_.marshal(itemid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            itemid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsUseItem)
            {
                CsUseItem _o_ = (CsUseItem)_o1_;
                if (itemid != _o_.itemid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // The hash is just itemid, e.g. 42 hashes to 42, which matches Equals comparing only
            // itemid.
            __h__ += (int)itemid;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            __sb__.Append(itemid).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }


        public int CompareTo(CsUseItem _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // Returns the itemid difference; e.g. 7 against 3 gives 4, 3 against 7 gives -4, and
            // equal ids give 0.
            c = (int)(itemid - _o_.itemid);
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
                return new CsUseItem();
            }
        }

    }
}
