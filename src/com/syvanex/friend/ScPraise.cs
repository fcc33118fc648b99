/*
 * Carries a praise as the sender's id, fromid, and a BasicInfo. Processing a received instance
 * passes it to FriendManager.Praise. The default constructor creates a BasicInfo so that unmarshal
 * can decode into it in place, fromid first. Validation depends only on BasicInfo's _validator_.
 * Equality and hashing combine both fields, and there is no CompareTo.
 */
using System;
using com.syvanex.io;
using System.Text;
namespace com.syvanex.friend
{
    public class ScPraise : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917518;
        public int fromid;
        public BasicInfo basicinfo;
        /// <summary>
        /// The BasicInfo must exist before unmarshal, Equals or GetHashCode are called on it.
        /// </summary>
        public ScPraise()
        {
            basicinfo = new BasicInfo();
        }
        /// <summary>
        /// Stores the given BasicInfo reference rather than a copy.
        /// </summary>
        public ScPraise(int _fromid_, BasicInfo _basicinfo_)
        {
            fromid = _fromid_;
            basicinfo = _basicinfo_;
        }
        protected override void process()
        {
            // The whole message goes to FriendManager.Praise.
            FriendManager.Praise(this);
        }
        public override int getType()
        {
            return 917518;
        }
        public bool _validator_()
        {
            // fromid is not range-checked, so only basicinfo can fail.
            if (false == basicinfo._validator_()) return false;
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(fromid);
            // The order is fromid, then basicinfo. unmarshal reads them in that same order.
            _os_.marshal(basicinfo);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            fromid = _os_.unmarshal_int();
            // Fills the existing BasicInfo instead of creating a new one.
            basicinfo.unmarshal(_os_);
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScPraise)
            {
                ScPraise _o_ = (ScPraise)_o1_;
                if (fromid != _o_.fromid) return false;
                if (!basicinfo.Equals(_o_.basicinfo)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += fromid;
            // The hash is fromid plus BasicInfo's hash. For example, 8 plus 2 gives 10.
            _h_ += basicinfo.GetHashCode();
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(fromid).Append(",");
            _sb_.Append(basicinfo).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Blank message with fromid 0 and an empty BasicInfo.
                return new ScPraise();
            }
        }
    }
}
