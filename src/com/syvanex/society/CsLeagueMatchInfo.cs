/*
 * Builds a match-info request whose only field, and only wire content, is the int stage. getType
 * returns PROTOCOL_TYPE. Equality, hash and ordering all follow stage, and Factory creates an
 * instance with stage 0 for the framework.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 获取本赛季比赛信息
    **/
    public class CsLeagueMatchInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310819;

        /// <summary>
        /// Any int is allowed; nothing here limits the range, and the default is 0.
        /// </summary>
        public int stage;

        public CsLeagueMatchInfo()
        {
        }

        public CsLeagueMatchInfo(int _stage_)
        {
            this.stage = _stage_;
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
            // The payload is just this one int, so marshal and unmarshal each make one matching
            // call.
            _os_.marshal(this.stage);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.stage = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueMatchInfo)
            {
                CsLeagueMatchInfo _o_ = (CsLeagueMatchInfo)_o1_;
                if (stage != _o_.stage) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash is stage, so equal stages give equal hashes.
            _h_ += stage;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // For example, stage 3 prints as "(3,)".
            _sb_.Append(this.stage).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(CsLeagueMatchInfo _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // Stage 1 against stage 4 gives -3, and only the sign carries the order.
            c = this.stage - _o_.stage;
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
                return new CsLeagueMatchInfo();
            }
        }
    }
}
