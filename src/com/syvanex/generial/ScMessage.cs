/*
 * Carries a message type, a text id and a list of string arguments, and its process hands the
 * whole instance to ClientManager.Message. marshal writes the two ints, then a compact count, then
 * each string with the utf-16 encoding name. unmarshal reads them back in exactly that order, so
 * the two methods must change together. The nested Factory supplies the empty instance that
 * unmarshal fills.
 */
using System;
using com.syvanex.io;
using System.Text;
using System.Collections.Generic;

namespace com.syvanex.generial
{
    public class ScMessage : xio.Protocol
    {
        /// <summary>
        /// Value that getType returns for every instance of this class.
        /// </summary>
        public const int PROTOCOL_TYPE = 720897;
        public Int32 messagetype;
        public Int32 textid;
        public System.Collections.Generic.List<string> args;

        public ScMessage()
        {
            // Starts args empty because unmarshal only appends, so a fresh instance ends up
            // holding exactly the strings it read.
            args = new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// Keeps the caller's list object itself rather than a copy, so later changes to that list
        /// show in this message.
        /// </summary>
        public ScMessage(Int32 _messagetype_, Int32 _textid_, System.Collections.Generic.List<string> _args_)
        {
            this.messagetype = _messagetype_;
            this.textid = _textid_;
            this.args = _args_;

        }

        protected override void process()
        {
            ClientManager.Message(this);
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
            _os_.marshal(messagetype);
            _os_.marshal(textid);
            // The count goes first so unmarshal knows how many strings follow; an empty list
            // writes just a count of zero.
            _os_.compact_uint32(args.Count);
            foreach (var _v_ in args)
            {
                _os_.marshal(_v_, "utf-16");
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reads fields in the order marshal wrote them; swapping any two reads would misalign
            // every field after them.
            messagetype = _os_.unmarshal_int();
            textid = _os_.unmarshal_int();
            for(int size = _os_.uncompact_uint32(); 0 < size; --size)
            {
                System.String _v_ = _os_.unmarshal_String("utf-16");
                args.Add(_v_);
            }
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScMessage)
            {
                ScMessage _o_ = (ScMessage)_o1_;
                if (messagetype != _o_.messagetype) return false;
                if (textid != _o_.textid) return false;
                if (!args.Equals(_o_.args)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // Sums the field hashes, e.g. messagetype 2 and textid 100 contribute 102 before the
            // list's hash is added; the sum wraps on overflow in the default unchecked context.
            __h__ += (int)messagetype;
            __h__ += (int)textid;
            __h__ += args.GetHashCode();
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            __sb__.Append(messagetype).Append(",");
            __sb__.Append(textid).Append(",");
            // Appends whatever the list's own ToString returns, not the individual strings.
            __sb__.Append(args).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }

        /// <summary>
        /// Builds the empty instance, with args already allocated, that unmarshal fills.
        /// </summary>
        public class Factory : IFactory
        {
            public Factory()
            {
            }

            public xio.Protocol Create()
            {
                return new ScMessage();
            }
        }

    }
}
