/*
 * Answers a praise with a target id and a result code. Processing a received instance passes it to
 * FriendManager.Process. ERR_PRAISED_TODY names the retcode value 1. On the wire, targetid comes
 * first and then retcode. Equality, hashing and ordering combine both ints.
 */
using System;
using com.syvanex.io;
using System.Text;
namespace com.syvanex.friend
{
    public class ScPraiseRet : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917521;
        /// <summary>
        /// One named retcode value. No other codes are declared in this class.
        /// </summary>
        public const int ERR_PRAISED_TODY = 1;
        public int targetid;
        public int retcode;
        /// <summary>
        /// Both fields start at 0 until the constructor or unmarshal sets them.
        /// </summary>
        public ScPraiseRet() {}
        public ScPraiseRet(int _targetid_, int _retcode_)
        {
            targetid = _targetid_;
            retcode = _retcode_;
        }
        protected override void process()
        {
            // Passes the message, so FriendManager reads targetid and retcode from it.
            FriendManager.Process(this);
        }
        public override int getType()
        {
            return 917521;
        }
        public bool _validator_()
        {
            // Always true. No retcode value is rejected.
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(targetid);
            // retcode follows targetid, and unmarshal must read the two in this order.
            _os_.marshal(retcode);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            targetid = _os_.unmarshal_int();
            retcode = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScPraiseRet)
            {
                ScPraiseRet _o_ = (ScPraiseRet)_o1_;
                if (targetid != _o_.targetid) return false;
                if (retcode != _o_.retcode) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += targetid;
            // The hash is the sum of the two fields. For example, targetid 4 with retcode 1 gives
            // 5.
            _h_ += retcode;
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(targetid).Append(",");
            _sb_.Append(retcode).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public int CompareTo(ScPraiseRet _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = targetid - _o_.targetid;
            if (0 != _c_) return _c_;
            // retcode is compared only when the targetids are equal. For example, 1 against 0
            // gives 1.
            _c_ = retcode - _o_.retcode;
            if (0 != _c_) return _c_;
            return _c_;
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Blank message with both fields at 0.
                return new ScPraiseRet();
            }
        }
    }
}
