/*
 * Carries four collections in one message: friend and black lists keyed by int with Property
 * values, a linked list of online ids, and a map from int to FightInfo. Processing a received
 * instance passes it to FriendManager.SynFriendList. marshal writes each collection as a count
 * followed by its entries, in the fixed order friendlist, blacklist, onlinefriends, fightfriends,
 * and unmarshal reads them back in that same order. unmarshal adds entries to the collections
 * already present, so decoding should start from a blank instance such as one from the Factory.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.user;
using System.Text;
namespace com.syvanex.friend
{
    public class ScFriendList : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917509;
        /// <summary>
        /// Keys are ints paired with a Property each. A duplicate key on decode makes
        /// Dictionary.Add throw.
        /// </summary>
        public Dictionary<int, Property> friendlist;
        public Dictionary<int, Property> blacklist;
        /// <summary>
        /// Holds plain ints in the order they were received.
        /// </summary>
        public LinkedList<int> onlinefriends;
        public Dictionary<int, FightInfo> fightfriends;
        /// <summary>
        /// Creates all four collections empty, so unmarshal can add to them and an empty message
        /// still marshals as four zero counts.
        /// </summary>
        public ScFriendList()
        {
            friendlist = new Dictionary<int, Property>();
            blacklist = new Dictionary<int, Property>();
            onlinefriends = new LinkedList<int>();
            fightfriends = new Dictionary<int, FightInfo>();
        }
        /// <summary>
        /// Keeps the caller's collection objects, not copies, so later edits to them change this
        /// message.
        /// </summary>
        public ScFriendList(Dictionary<int, Property> _friendlist_, Dictionary<int, Property> _blacklist_, LinkedList<int> _onlinefriends_, Dictionary<int, FightInfo> _fightfriends_)
        {
            friendlist = _friendlist_;
            blacklist = _blacklist_;
            onlinefriends = _onlinefriends_;
            fightfriends = _fightfriends_;
        }
        protected override void process()
        {
            // Hands the whole message, with all four collections, to FriendManager.SynFriendList.
            FriendManager.SynFriendList(this);
        }
        public override int getType()
        {
            return 917509;
        }
        /// <summary>
        /// Checks every Property in both lists and every FightInfo, and stops at the first invalid
        /// one. onlinefriends holds bare ints and is not checked. Empty collections pass.
        /// </summary>
        public bool _validator_()
        {
            foreach (KeyValuePair<int, Property> _e_ in friendlist)
            {
                if (false == _e_.Value._validator_()) return false;
            }
            foreach (KeyValuePair<int, Property> _e_ in blacklist)
            {
                if (false == _e_.Value._validator_()) return false;
            }
            foreach (KeyValuePair<int, FightInfo> _e_ in fightfriends)
            {
                if (false == _e_.Value._validator_()) return false;
            }
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            // Each collection is prefixed with its count, so a list of two friends is written as
            // the count 2, then key, value, key, value.
            _os_.compact_uint32(friendlist.Count);
            foreach (KeyValuePair<int, Property> _e_ in friendlist)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            _os_.compact_uint32(blacklist.Count);
            foreach (KeyValuePair<int, Property> _e_ in blacklist)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            // For the id list only the values follow the count, with no keys.
            _os_.compact_uint32(onlinefriends.Count);
            foreach (int _v_ in onlinefriends)
            {
                _os_.marshal(_v_);
            }
            _os_.compact_uint32(fightfriends.Count);
            foreach (KeyValuePair<int, FightInfo> _e_ in fightfriends)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            // The loop runs as many times as the count that was read. A count of 0 skips it,
            // leaving the collection as it was.
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                int _k_ = _os_.unmarshal_int();
                Property _v_ = new Property();
                _v_.unmarshal(_os_);
                // Dictionary.Add throws ArgumentException if the stream repeats a key or the
                // dictionary already held one.
                friendlist.Add(_k_, _v_);
            }
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                int _k_ = _os_.unmarshal_int();
                Property _v_ = new Property();
                _v_.unmarshal(_os_);
                blacklist.Add(_k_, _v_);
            }
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                int _v_ = _os_.unmarshal_int();
                // AddLast keeps the ids in the order they were sent.
                onlinefriends.AddLast(_v_);
            }
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                int _k_ = _os_.unmarshal_int();
                FightInfo _v_ = new FightInfo();
                _v_.unmarshal(_os_);
                // Same as the other maps: each FightInfo is decoded into a new object, then added
                // under its key.
                fightfriends.Add(_k_, _v_);
            }
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScFriendList)
            {
                ScFriendList _o_ = (ScFriendList)_o1_;
                if (!friendlist.Equals(_o_.friendlist)) return false;
                if (!blacklist.Equals(_o_.blacklist)) return false;
                if (!onlinefriends.Equals(_o_.onlinefriends)) return false;
                if (!fightfriends.Equals(_o_.fightfriends)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            // Sums the hash codes of the four collection objects themselves.
            _h_ += friendlist.GetHashCode();
            _h_ += blacklist.GetHashCode();
            _h_ += onlinefriends.GetHashCode();
            _h_ += fightfriends.GetHashCode();
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(friendlist).Append(",");
            _sb_.Append(blacklist).Append(",");
            _sb_.Append(onlinefriends).Append(",");
            _sb_.Append(fightfriends).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Returns a message with four empty collections, which is the required starting
                // point for unmarshal.
                return new ScFriendList();
            }
        }
    }
}
