/*
 * Pairs a role id with a Property in one message. Because process is empty, receiving it does
 * nothing here. The default constructor creates a Property so that unmarshal can fill it in place,
 * roleid first and then property. Validation depends only on Property's _validator_. Equals and
 * GetHashCode combine both fields, and there is no CompareTo.
 */
using System;
using com.syvanex.io;
using com.syvanex.user;
using com.syvanex.user;
using System.Text;
namespace com.syvanex.friend
{
    public class ScFriendInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917515;
        public int roleid;
        public Property property;
        /// <summary>
        /// Without this object, unmarshal, Equals and GetHashCode would have no Property to call.
        /// </summary>
        public ScFriendInfo()
        {
            property = new Property();
        }
        /// <summary>
        /// Stores the Property reference rather than a copy.
        /// </summary>
        public ScFriendInfo(int _roleid_, Property _property_)
        {
            roleid = _roleid_;
            property = _property_;
        }
        /// <summary>
        /// A received instance causes no action.
        /// </summary>
        protected override void process()
        {
        }
        public override int getType()
        {
            return 917515;
        }
        public bool _validator_()
        {
            // roleid is unchecked, so validity rests entirely on property.
            if (false == property._validator_()) return false;
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(roleid);
            // The order is roleid, then property. unmarshal reads the two in the same order.
            _os_.marshal(property);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            // Decodes into the Property allocated by the constructor.
            property.unmarshal(_os_);
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScFriendInfo)
            {
                ScFriendInfo _o_ = (ScFriendInfo)_o1_;
                if (roleid != _o_.roleid) return false;
                if (!property.Equals(_o_.property)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += roleid;
            // The hash is the id plus Property's hash. For example, 7 plus 20 gives 27.
            _h_ += property.GetHashCode();
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            _sb_.Append(property).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Blank message with an empty Property.
                return new ScFriendInfo();
            }
        }
    }
}
