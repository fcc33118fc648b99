/*
 * Carries a single target id as a one-int message for an OctetsStream. The Factory supplies an
 * empty instance, and unmarshal fills targetid from the stream. Because process is empty,
 * receiving this message triggers nothing in this class. Equals, GetHashCode and CompareTo all
 * look only at targetid, so two instances with the same id count as equal.
 */
using System;
using com.syvanex.io;
using System.Text;
namespace com.syvanex.friend
{
    public class CsRequestRefused : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917508;
        public int targetid;
        public CsRequestRefused() {}
        /// <summary>
        /// Keeps the caller's id unchanged. The default constructor leaves it at 0.
        /// </summary>
        public CsRequestRefused(int _targetid_)
        {
            targetid = _targetid_;
        }
        /// <summary>
        /// No handling is done on receipt.
        /// </summary>
        protected override void process()
        {
        }
        /// <summary>
        /// Kept equal to PROTOCOL_TYPE.
        /// </summary>
        public override int getType()
        {
            return 917508;
        }
        public bool _validator_()
        {
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            // Writes the only field. marshal and unmarshal must stay in step, one int each.
            _os_.marshal(targetid);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            targetid = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsRequestRefused)
            {
                CsRequestRefused _o_ = (CsRequestRefused)_o1_;
                if (targetid != _o_.targetid) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            // For example, targetid 42 hashes to 42.
            _h_ += targetid;
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(targetid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public int CompareTo(CsRequestRefused _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Negative when this id is smaller. For example, 10 against 4 gives 6, so this
            // instance sorts after the other.
            _c_ = targetid - _o_.targetid;
            if (0 != _c_) return _c_;
            return _c_;
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Returns a blank message for unmarshal to populate.
                return new CsRequestRefused();
            }
        }
    }
}
