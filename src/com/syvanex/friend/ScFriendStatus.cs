/*
 * Reports that a role's status has changed, as a role id and a status int. Processing a received
 * instance passes it to FriendManager.OnFriendStatusChanged. ONLINE and OFFLINE name two status
 * values, but the code never limits status to them. On the wire, roleid comes first and then
 * status. Equality, hashing and ordering use both fields.
 */
using System;
using com.syvanex.io;
using System.Text;
namespace com.syvanex.friend
{
    public class ScFriendStatus : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917524;
        /// <summary>
        /// status values: 0 for ONLINE, 1 for OFFLINE.
        /// </summary>
        public const int ONLINE = 0;
        public const int OFFLINE = 1;
        public int roleid;
        public int status;
        /// <summary>
        /// Both ints start at 0, which equals ONLINE until unmarshal overwrites them.
        /// </summary>
        public ScFriendStatus() {}
        public ScFriendStatus(int _roleid_, int _status_)
        {
            roleid = _roleid_;
            status = _status_;
        }
        protected override void process()
        {
            // Passes the message itself, so FriendManager reads both roleid and status from it.
            FriendManager.OnFriendStatusChanged(this);
        }
        public override int getType()
        {
            return 917524;
        }
        public bool _validator_()
        {
            // Always true. Any status value, even one outside ONLINE and OFFLINE, passes.
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(roleid);
            // status is written after roleid, and unmarshal reads them in that order.
            _os_.marshal(status);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            status = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScFriendStatus)
            {
                ScFriendStatus _o_ = (ScFriendStatus)_o1_;
                if (roleid != _o_.roleid) return false;
                if (status != _o_.status) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += roleid;
            // The hash is the sum of both fields. For example, roleid 5 with OFFLINE gives 6, and
            // so does roleid 6 with ONLINE.
            _h_ += status;
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            _sb_.Append(status).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public int CompareTo(ScFriendStatus _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            // status is compared only when the roleids are equal. For example, the same role with
            // 0 against 1 gives -1.
            _c_ = status - _o_.status;
            if (0 != _c_) return _c_;
            return _c_;
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Blank message with roleid 0 and status 0.
                return new ScFriendStatus();
            }
        }
    }
}
