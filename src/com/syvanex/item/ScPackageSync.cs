/*
 * Carries a sync kind and a list of Item records, and hands a processed instance to
 * DepotManager.Response. marshal writes synctype, a compact count and then each Item through the
 * stream. unmarshal reads synctype and the count, then builds a new Item for each entry and lets
 * it read its own fields. _validator_ here is the only one in this group that looks inside its
 * payload, asking each Item in turn.
 */
using System;
using com.syvanex.io;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.item
{
    public class ScPackageSync : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 983041;
        /// <summary>
        /// These are the values meant for synctype; nothing in this class checks synctype against
        /// them.
        /// </summary>
        public const Int32 SYNC_ADD = 1;
        public const Int32 SYNC_MODIFY = 2;
        public const Int32 SYNC_ALL = 3;
        public Int32 synctype;
        public LinkedList<Item> itemlist;

        public ScPackageSync()
        {
            itemlist = new LinkedList<Item>();
        }

        public ScPackageSync(Int32 _synctype_, LinkedList<Item> _itemlist_)
        {
            this.synctype = _synctype_;
            this.itemlist = _itemlist_;
        }

        protected override void process()
        {
            DepotManager.Response(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }
        public bool _validator_()
        {
            // Stops at the first Item whose _validator_ returns false; an empty list passes.
            foreach (var _v_ in itemlist)
                if (!_v_._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(synctype);
            _os_.compact_uint32(itemlist.Count);
            foreach (var _v_ in itemlist)
            {
                // Each Item is marshalled through the stream as a whole, so the Item type sets its
                // byte layout.
                _os_.marshal(_v_);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            synctype = _os_.unmarshal_int();
            for (int size = _os_.uncompact_uint32(); 0 < size; --size)
            {
                // A fresh Item per entry keeps entries from sharing one object; it reads its own
                // fields before the next entry starts.
                Item _v_ = new Item();
                _v_.unmarshal(_os_);
                // Appending at the tail keeps the sender's order.
                itemlist.AddLast(_v_);
            }
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScPackageSync)
            {
                ScPackageSync _o_ = (ScPackageSync)_o1_;
                if (synctype != _o_.synctype) return false;
                if (!itemlist.Equals(_o_.itemlist)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            __h__ += (int)synctype;
            __h__ += itemlist.GetHashCode();
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            __sb__.Append(synctype).Append(",");
            __sb__.Append(itemlist).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }

        public class Factory : IFactory
        {
            public Factory()
            {
            }

            public xio.Protocol Create()
            {
                return new ScPackageSync();
            }
        }

    }
}
