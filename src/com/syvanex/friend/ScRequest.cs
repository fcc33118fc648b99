/*
 * Pairs a target id with a Property called info. Processing a received instance passes it to
 * FriendManager.Request. The default constructor creates the Property so that unmarshal can fill
 * it in place, targetid first and then info. Validation depends on info alone. Equals and
 * GetHashCode combine both fields, and there is no CompareTo.
 */
using System;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.user;
using System.Text;
namespace com.syvanex.friend
{
    public class ScRequest : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917522;
        public int targetid;
        public Property info;
        /// <summary>
        /// info must exist before unmarshal, Equals or GetHashCode use it.
        /// </summary>
        public ScRequest()
        {
            info = new Property();
        }
        /// <summary>
        /// Stores the Property reference as given.
        /// </summary>
        public ScRequest(int _targetid_, Property _info_)
        {
            targetid = _targetid_;
            info = _info_;
        }
        protected override void process()
        {
            // The whole message goes to FriendManager.Request.
            FriendManager.Request(this);
        }
        public override int getType()
        {
            return 917522;
        }
        public bool _validator_()
        {
            // targetid is not checked, so only info can make the message invalid.
            if (false == info._validator_()) return false;
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(targetid);
            // The order is targetid, then info. unmarshal reads them in that same sequence.
            _os_.marshal(info);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            targetid = _os_.unmarshal_int();
            // Decodes into the Property already held by this message.
            info.unmarshal(_os_);
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScRequest)
            {
                ScRequest _o_ = (ScRequest)_o1_;
                if (targetid != _o_.targetid) return false;
                if (!info.Equals(_o_.info)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += targetid;
            // The hash is the id plus Property's hash. For example, 11 plus 4 gives 15.
            _h_ += info.GetHashCode();
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(targetid).Append(",");
            _sb_.Append(info).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Blank message with targetid 0 and an empty Property.
                return new ScRequest();
            }
        }
    }
}
