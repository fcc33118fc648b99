/*
 * Builds a join request keyed by leagueid, one int that marshal writes and unmarshal reads back.
 * getType returns PROTOCOL_TYPE. Equals, GetHashCode, ToString and CompareTo each derive from
 * leagueid alone, and the nested Factory gives a default instance with leagueid 0.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 申请加入战队。
    **/
    public class CsLeagueJoin : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310826;

        public int leagueid; // 战队
        public CsLeagueJoin()
        {
        }

        public CsLeagueJoin(int _leagueid_)
        {
            this.leagueid = _leagueid_;
        }

        protected override void process()
        {
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// No check is made, so any leagueid is accepted, including 0 and negative values.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.leagueid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.leagueid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueJoin)
            {
                CsLeagueJoin _o_ = (CsLeagueJoin)_o1_;
                if (leagueid != _o_.leagueid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash equals leagueid; for example, 42 hashes to 42.
            _h_ += leagueid;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.leagueid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Returns leagueid minus the other message's leagueid, so 10 against 4 gives 6; callers
        /// should test only the sign.
        /// </summary>
        public int CompareTo(CsLeagueJoin _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            c = this.leagueid - _o_.leagueid;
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
                return new CsLeagueJoin();
            }
        }
    }
}
