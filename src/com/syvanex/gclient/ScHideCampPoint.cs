/*
 * Delivers a points value, curpoint, from the server as a single int and passes the message to
 * ClientManager.Response.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    /// <summary>
    /// 
    ///  * 服务器下发的积分信息
    /// 
    ///  
    /// </summary>
    public class ScHideCampPoint : Protocol
    {
        public const int PROTOCOL_TYPE = 0x1600dd;
        public int curpoint;

        public ScHideCampPoint()
        {
        }

        /// <summary>
        /// Sets the only field directly; no other state exists.
        /// </summary>
        public ScHideCampPoint(int _curpoint_)
        {
            this.curpoint = _curpoint_;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Returns the difference of curpoint, e.g. 120 against 100 gives 20.
        /// </summary>
        public int CompareTo(ScHideCampPoint _o_)
        {
            if (_o_ == this)
            {
                return 0;
            }
            int _c_ = 0;
            _c_ = this.curpoint - _o_.curpoint;
            if (_c_ != 0)
            {
                return _c_;
            }
            return _c_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScHideCampPoint)
            {
                ScHideCampPoint _o_ = (ScHideCampPoint) _o1_;
                if (this.curpoint != _o_.curpoint)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash is just curpoint, so messages that Equals treats as equal always hash equally.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.curpoint;
            return _h_;
        }

        /// <summary>
        /// One int is the entire payload, and unmarshal reads it back the same way.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.curpoint);
            return _os_;
        }

        protected override void process()
        {
            ClientManager.Response(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.curpoint = _os_.unmarshal_int();
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.curpoint).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Supplies an instance with curpoint 0 until unmarshal runs.
        /// </summary>
        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScHideCampPoint();
            }
        }
    }
}
