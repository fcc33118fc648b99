/*
 * Builds a message that holds only leavetype, one int that marshal writes and unmarshal reads
 * back. No values for leavetype are declared here, and _validator_ accepts any. Equals,
 * GetHashCode and CompareTo use leavetype alone, ToString shows it as "(leavetype,)", and Factory
 * builds an instance with leavetype 0.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 战队指导员退出战队，大队长退出大队
    **/
    public class CsLeagueLeave : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310806;

        /// <summary>
        /// 0 after the default constructor; unmarshal overwrites it from the stream.
        /// </summary>
        public int leavetype;

        public CsLeagueLeave()
        {
        }

        public CsLeagueLeave(int _leavetype_)
        {
            this.leavetype = _leavetype_;
        }

        protected override void process()
        {
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.leavetype);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reads exactly one int, matching the single marshal call.
            this.leavetype = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueLeave)
            {
                CsLeagueLeave _o_ = (CsLeagueLeave)_o1_;
                if (leavetype != _o_.leavetype) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash is leavetype itself.
            _h_ += leavetype;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.leavetype).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Returns the difference of the two leavetype values, so 2 against 2 gives 0, meaning
        /// equal order.
        /// </summary>
        public int CompareTo(CsLeagueLeave _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            c = this.leavetype - _o_.leavetype;
            if (0 != c) return c;
            return c;
        }

        /** 用于注册到框架的工厂。
        **/
        public class Factory : IFactory
        {
            public Factory()
            {
            }

            public xio.Protocol Create()
            {
                return new CsLeagueLeave();
            }
        }
    }
}
