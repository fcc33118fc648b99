/*
 * Carries the server's answer about an equipped character: an equip slot index and an actor id,
 * sent as two ints in that order. process hands the message to ClientManager.Response, and Equals,
 * GetHashCode and CompareTo use both fields.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    /// <summary>
    /// 
    ///  *服务器返回给客户端的装备角色信息 
    /// 
    ///  
    /// </summary>
    public class ScHideChoose : Protocol
    {
        public const int PROTOCOL_TYPE = 0x1600e1;
        public int equipindex;
        public int actorid;

        public ScHideChoose()
        {
        }

        public ScHideChoose(int _equipindex_, int _actorid_)
        {
            this.equipindex = _equipindex_;
            this.actorid = _actorid_;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Orders by equipindex first and by actorid only on a tie; (1, 7) against (1, 4) gives 3.
        /// </summary>
        public int CompareTo(ScHideChoose _o_)
        {
            if (_o_ == this)
            {
                return 0;
            }
            int _c_ = 0;
            _c_ = this.equipindex - _o_.equipindex;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.actorid - _o_.actorid;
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
            if (_o1_ is ScHideChoose)
            {
                ScHideChoose _o_ = (ScHideChoose) _o1_;
                if (this.equipindex != _o_.equipindex)
                {
                    return false;
                }
                if (this.actorid != _o_.actorid)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sum of both fields, so (1, 7) and (7, 1) share a hash while Equals separates them.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.equipindex;
            _h_ += this.actorid;
            return _h_;
        }

        /// <summary>
        /// equipindex is written before actorid, and unmarshal must keep that order.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.equipindex);
            _os_.marshal(this.actorid);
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

        /// <summary>
        /// Two ints are read back in marshal's order; reversing them would swap slot and actor.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.equipindex = _os_.unmarshal_int();
            this.actorid = _os_.unmarshal_int();
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.equipindex).Append(",");
            _sb_.Append(this.actorid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScHideChoose();
            }
        }
    }
}
