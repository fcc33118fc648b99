/*
 * Carries a single role id as a message that can be written to and read back from an OctetsStream.
 * The nested Factory creates a blank instance for unmarshal to fill from the stream. The process
 * method is empty, so a received instance has no effect here. Equality, hashing and ordering all
 * depend only on roleid.
 */
using System;
using com.syvanex.io;
using System.Text;
namespace com.syvanex.friend
{
    public class CsRequestDetailInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917511;
        public int roleid;
        public CsRequestDetailInfo() {}
        /// <summary>
        /// Stores the id exactly as given. The parameterless constructor leaves it at 0 for
        /// unmarshal to overwrite.
        /// </summary>
        public CsRequestDetailInfo(int _roleid_)
        {
            roleid = _roleid_;
        }
        /// <summary>
        /// Empty: handling a received instance changes nothing.
        /// </summary>
        protected override void process()
        {
        }
        /// <summary>
        /// Must return the same number as PROTOCOL_TYPE so the two never disagree about which
        /// message this is.
        /// </summary>
        public override int getType()
        {
            return 917511;
        }
        public bool _validator_()
        {
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            // The wire form is exactly one int, so unmarshal must read one int back at the same
            // position.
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
            if (_o1_ is CsRequestDetailInfo)
            {
                CsRequestDetailInfo _o_ = (CsRequestDetailInfo)_o1_;
                if (roleid != _o_.roleid) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash is the id itself, for example roleid 12 hashes to 12, which keeps it
            // consistent with Equals.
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
        public int CompareTo(CsRequestDetailInfo _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Orders by the difference of the ids. For example, 3 against 7 gives -4, so the lower
            // id sorts first.
            _c_ = roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            return _c_;
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Blank instance with roleid 0, ready for unmarshal to fill.
                return new CsRequestDetailInfo();
            }
        }
    }
}
