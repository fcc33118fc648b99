/*
 * Carries a list of integer gift values as one length-prefixed message. marshal writes a compact
 * count followed by each int, and unmarshal reads that same layout back into the list. process
 * hands the decoded message to ActivityManager.Response. A received message is built empty by
 * Factory, filled by unmarshal and then processed, so the read order must stay in step with the
 * write order.
 */
namespace com.syvanex.shop
{
    using com.syvanex.io;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using xio;

    public class ScVIPGiftSync : Protocol
    {
        public const int PROTOCOL_TYPE = 0x100045;
        /// <summary>
        /// The list constructor stores the caller's list itself, not a copy, so later changes made
        /// through that reference appear in this message. The list must not be null, since marshal
        /// reads its Count.
        /// </summary>
        public List<int> gifts;

        public ScVIPGiftSync()
        {
            this.gifts = new List<int>();
        }

        public ScVIPGiftSync(List<int> _gifts_)
        {
            this.gifts = _gifts_;
        }

        protected override void process()
        {
            ActivityManager.Response(this);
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
            // The count comes first so unmarshal knows how many ints follow; the list [7, 9] goes
            // out as 2, then 7, then 9.
            _os_.compact_uint32(this.gifts.Count);
            foreach (int num in this.gifts)
            {
                _os_.marshal(num);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Read values are appended to whatever the list already holds, so unmarshaling into a
            // fresh instance yields exactly the sent items. A count of 0 leaves the list
            // untouched.
            long num = _os_.uncompact_uint32();
            while (num > 0L)
            {
                int item = _os_.unmarshal_int();
                this.gifts.Add(item);
                num -= 1L;
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScVIPGiftSync)
            {
                ScVIPGiftSync sync = (ScVIPGiftSync) _o1_;
                if (!this.gifts.Equals(sync.gifts))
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
            return (num + this.gifts.GetHashCode());
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            builder.Append(this.gifts).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScVIPGiftSync();
            }
        }
    }
}
