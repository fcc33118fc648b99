/*
 * Carries a role id in a one-int message. When a received instance is processed, it is handed to
 * FriendManager.RemoveBlackList, which receives the whole message object. The Factory creates the
 * blank instance that unmarshal fills from an OctetsStream. getType and PROTOCOL_TYPE hold the
 * same number. Comparison, equality and hashing use roleid only.
 */
using System;
using com.syvanex.io;
using System.Text;
namespace com.syvanex.friend
{
    public class RemoveBlackList : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917514;
        public int roleid;
        public RemoveBlackList() {}
        /// <summary>
        /// Stores the id as given. The parameterless constructor leaves it at 0.
        /// </summary>
        public RemoveBlackList(int _roleid_)
        {
            roleid = _roleid_;
        }
        protected override void process()
        {
            // Passes this message object itself, not just the id, so FriendManager reads roleid
            // from the fields set by unmarshal or the constructor.
            FriendManager.RemoveBlackList(this);
        }
        public override int getType()
        {
            return 917514;
        }
        public bool _validator_()
        {
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            // A single int on the wire, read back by unmarshal_int in the same order.
            _os_.marshal(roleid);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is RemoveBlackList)
            {
                RemoveBlackList _o_ = (RemoveBlackList)_o1_;
                if (roleid != _o_.roleid) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash equals roleid, for example 9 gives 9.
            _h_ += roleid;
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public int CompareTo(RemoveBlackList _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Subtracts the ids. For example, 5 against 5 gives 0, so the two are equal in order,
            // just as Equals says.
            _c_ = roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            return _c_;
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Empty instance for the decoder to fill.
                return new RemoveBlackList();
            }
        }
    }
}
