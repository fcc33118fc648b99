/*
 * Carries a list of int item ids and hands a processed instance to DepotManager.Response. The list
 * is written as a compact count followed by each int in list order, and unmarshal rebuilds it in
 * that same order by appending at the tail. Factory gives an instance whose list is already empty,
 * which unmarshal relies on because it only appends.
 */
using System;
using com.syvanex.io;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.item
{
    public class ScPackageRemove : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 983042;
        public LinkedList<Int32> itemlist;

        public ScPackageRemove()
        {
            itemlist = new LinkedList<Int32>();
        }

        public ScPackageRemove(LinkedList<Int32> _itemlist_)
        {
            // Keeps the caller's list object, not a copy.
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
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // The count is written before the items; an empty list produces a count of zero and
            // nothing after it.
            _os_.compact_uint32(itemlist.Count);
            foreach (var _v_ in itemlist)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Loops count times, appending each id with AddLast so the order matches the sender's
            // list; a count of zero or less adds nothing.
            for (int size = _os_.uncompact_uint32(); 0 < size; --size)
            {
                Int32 _v_ = _os_.unmarshal_int();
                itemlist.AddLast(_v_);
            }
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScPackageRemove)
            {
                ScPackageRemove _o_ = (ScPackageRemove)_o1_;
                if (!itemlist.Equals(_o_.itemlist)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            __h__ += itemlist.GetHashCode();
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            // Appends the list's own ToString text, not the ids.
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
                return new ScPackageRemove();
            }
        }

    }
}
