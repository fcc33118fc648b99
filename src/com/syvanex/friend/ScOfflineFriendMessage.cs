/*
 * Carries a list of FriendMessage objects in one message. Processing a received instance passes it
 * to FriendManager.Response. marshal writes the count followed by each message in list order, and
 * unmarshal rebuilds them by appending to the existing list. Validation succeeds only if every
 * FriendMessage validates. There is no CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using com.syvanex.io;
using System.Text;
namespace com.syvanex.friend
{
    public class ScOfflineFriendMessage : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917527;
        public LinkedList<FriendMessage> messages;
        /// <summary>
        /// Starts with an empty list, so unmarshal has somewhere to append and an empty message
        /// marshals as a bare count of 0.
        /// </summary>
        public ScOfflineFriendMessage()
        {
            messages = new LinkedList<FriendMessage>();
        }
        /// <summary>
        /// Stores the caller's list itself rather than a copy.
        /// </summary>
        public ScOfflineFriendMessage(LinkedList<FriendMessage> _messages_)
        {
            messages = _messages_;
        }
        protected override void process()
        {
            // The whole message goes to FriendManager.Response, the same handler used by other
            // messages in this namespace.
            FriendManager.Response(this);
        }
        public override int getType()
        {
            return 917527;
        }
        public bool _validator_()
        {
            // Returns false at the first invalid message. An empty list is valid.
            foreach (FriendMessage _v_ in messages)
            {
                if (false == _v_._validator_()) return false;
            }
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            // A count comes first. For example, three messages are written as the count 3, then
            // each message in turn.
            _os_.compact_uint32(messages.Count);
            foreach (FriendMessage _v_ in messages)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            // Runs once per count. A count of 0 leaves the list unchanged.
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                FriendMessage _v_ = new FriendMessage();
                _v_.unmarshal(_os_);
                // AddLast preserves the order in which the messages were sent. Any entries already
                // in the list stay in front of them.
                messages.AddLast(_v_);
            }
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScOfflineFriendMessage)
            {
                ScOfflineFriendMessage _o_ = (ScOfflineFriendMessage)_o1_;
                if (!messages.Equals(_o_.messages)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            // Uses the list object's own hash code.
            _h_ += messages.GetHashCode();
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(messages).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Returns a message with an empty list, ready for unmarshal.
                return new ScOfflineFriendMessage();
            }
        }
    }
}
