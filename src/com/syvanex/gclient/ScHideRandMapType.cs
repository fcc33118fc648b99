/*
 * Delivers the map type chosen by the server as one int and stores it on the current room. No
 * client handler is called; the value goes straight into CurrentRoom.instance.randType.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    /// <summary>
    /// 
    ///  *服务器返回给客户端的地图种类 
    /// 
    ///  
    /// </summary>
    public class ScHideRandMapType : Protocol
    {
        public const int PROTOCOL_TYPE = 0x1600e6;
        public int maptypeid;

        public ScHideRandMapType()
        {
        }

        public ScHideRandMapType(int _maptypeid_)
        {
            this.maptypeid = _maptypeid_;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Returns the difference of maptypeid, e.g. 3 against 5 gives -2.
        /// </summary>
        public int CompareTo(ScHideRandMapType _o_)
        {
            if (_o_ == this)
            {
                return 0;
            }
            int _c_ = 0;
            _c_ = this.maptypeid - _o_.maptypeid;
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
            if (_o1_ is ScHideRandMapType)
            {
                ScHideRandMapType _o_ = (ScHideRandMapType) _o1_;
                if (this.maptypeid != _o_.maptypeid)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash is maptypeid itself, matching Equals, which compares only that field.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.maptypeid;
            return _h_;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.maptypeid);
            return _os_;
        }

        protected override void process()
        {
            // Overwrites any earlier value. CurrentRoom.instance is used without a null check, so
            // the room object must exist by the time this message is processed.
            CurrentRoom.instance.randType = this.maptypeid;
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Reads the single int that marshal writes.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.maptypeid = _os_.unmarshal_int();
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.maptypeid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScHideRandMapType();
            }
        }
    }
}
