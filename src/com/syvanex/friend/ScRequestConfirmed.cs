/*
 * Carries four fields in one message: a target id, a Property called info, an online-status int
 * and a FightInfo. Processing a received instance passes it to FriendManager.Response. The default
 * constructor creates both nested objects so that unmarshal can decode into them. The fixed wire
 * order is targetid, info, onlinestatus, fightinfo, and marshal and unmarshal must agree on it.
 * The message is valid only if both nested objects validate. Equality and hashing use all four
 * fields.
 */
using System;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.user;
using System.Text;
namespace com.syvanex.friend
{
    public class ScRequestConfirmed : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917507;
        public int targetid;
        public Property info;
        /// <summary>
        /// Plain int with no check on its range anywhere in this class.
        /// </summary>
        public int onlinestatus;
        public FightInfo fightinfo;
        /// <summary>
        /// Allocates info and fightinfo. unmarshal, Equals and GetHashCode all call into both of
        /// them.
        /// </summary>
        public ScRequestConfirmed()
        {
            info = new Property();
            fightinfo = new FightInfo();
        }
        /// <summary>
        /// Stores the given Property and FightInfo references themselves, not copies.
        /// </summary>
        public ScRequestConfirmed(int _targetid_, Property _info_, int _onlinestatus_, FightInfo _fightinfo_)
        {
            targetid = _targetid_;
            info = _info_;
            onlinestatus = _onlinestatus_;
            fightinfo = _fightinfo_;
        }
        protected override void process()
        {
            // The whole message goes to FriendManager.Response.
            FriendManager.Response(this);
        }
        public override int getType()
        {
            return 917507;
        }
        public bool _validator_()
        {
            // Checks info first, then fightinfo, and returns false on the first failure. The two
            // int fields are never checked.
            if (false == info._validator_()) return false;
            if (false == fightinfo._validator_()) return false;
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(targetid);
            _os_.marshal(info);
            // onlinestatus sits between the two nested objects, so moving any of these calls would
            // shift every later field for the reader.
            _os_.marshal(onlinestatus);
            _os_.marshal(fightinfo);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            targetid = _os_.unmarshal_int();
            // Each nested object is decoded in place, in the same order marshal wrote it.
            info.unmarshal(_os_);
            onlinestatus = _os_.unmarshal_int();
            fightinfo.unmarshal(_os_);
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScRequestConfirmed)
            {
                ScRequestConfirmed _o_ = (ScRequestConfirmed)_o1_;
                if (targetid != _o_.targetid) return false;
                if (!info.Equals(_o_.info)) return false;
                if (onlinestatus != _o_.onlinestatus) return false;
                if (!fightinfo.Equals(_o_.fightinfo)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += targetid;
            _h_ += info.GetHashCode();
            _h_ += onlinestatus;
            // The hash is the sum of all four parts. For example, 2, 10, 0 and 5 give 17.
            _h_ += fightinfo.GetHashCode();
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(targetid).Append(",");
            _sb_.Append(info).Append(",");
            _sb_.Append(onlinestatus).Append(",");
            _sb_.Append(fightinfo).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Blank message with zero ints and fresh nested objects, ready for unmarshal.
                return new ScRequestConfirmed();
            }
        }
    }
}
