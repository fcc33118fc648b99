/*
 * Pairs a role id with a FightInfo in one message. Processing a received instance hands it to
 * FriendManager.Response. The default constructor creates an empty FightInfo so that unmarshal can
 * decode into it in place. The wire order is roleid first, then fightinfo, and marshal and
 * unmarshal must keep that order. _validator_ is valid only when the nested FightInfo's own
 * _validator_ is valid. Equality, hashing and ordering combine both fields.
 */
using System;
using com.syvanex.io;
using System.Text;
namespace com.syvanex.friend
{
    public class ScFriendFightInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917525;
        public int roleid;
        public FightInfo fightinfo;
        /// <summary>
        /// Allocates the nested object so that unmarshal, Equals and GetHashCode have a FightInfo
        /// to work on.
        /// </summary>
        public ScFriendFightInfo()
        {
            fightinfo = new FightInfo();
        }
        /// <summary>
        /// Stores the FightInfo reference itself, so later changes to that object show through this
        /// message.
        /// </summary>
        public ScFriendFightInfo(int _roleid_, FightInfo _fightinfo_)
        {
            roleid = _roleid_;
            fightinfo = _fightinfo_;
        }
        protected override void process()
        {
            // Passes the whole message, with both fields, to FriendManager.Response.
            FriendManager.Response(this);
        }
        public override int getType()
        {
            return 917525;
        }
        public bool _validator_()
        {
            // Defers entirely to FightInfo, because roleid has no range check.
            if (false == fightinfo._validator_()) return false;
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(roleid);
            _os_.marshal(fightinfo);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            // Decodes into the existing FightInfo instead of replacing it, which is why the
            // default constructor must create one first.
            fightinfo.unmarshal(_os_);
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScFriendFightInfo)
            {
                ScFriendFightInfo _o_ = (ScFriendFightInfo)_o1_;
                if (roleid != _o_.roleid) return false;
                if (!fightinfo.Equals(_o_.fightinfo)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += roleid;
            // The hash is the sum of the id and FightInfo's hash. For example, roleid 3 plus a
            // hash of 10 gives 13.
            _h_ += fightinfo.GetHashCode();
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            _sb_.Append(fightinfo).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public int CompareTo(ScFriendFightInfo _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // roleid decides first. fightinfo.CompareTo breaks the tie only when the ids are
            // equal.
            _c_ = roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            _c_ = fightinfo.CompareTo(_o_.fightinfo);
            if (0 != _c_) return _c_;
            return _c_;
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Returns a message with roleid 0 and a fresh FightInfo.
                return new ScFriendFightInfo();
            }
        }
    }
}
