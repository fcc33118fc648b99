/*
 * Builds a message that carries a teamid, one int that is the whole wire payload, and getType
 * returns PROTOCOL_TYPE. Equals, GetHashCode and CompareTo all follow teamid, ToString prints it
 * as "(teamid,)", and the nested Factory returns an instance with teamid 0.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 查看战队信息和战斗信息
    **/
    public class CsLeagueWatch : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310836;

        /// <summary>
        /// 0 by default, and any int passes _validator_.
        /// </summary>
        public int teamid;
        public CsLeagueWatch()
        {
        }

        public CsLeagueWatch(int _teamid_)
        {
            this.teamid = _teamid_;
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
            // This single int is the whole payload; unmarshal_int in unmarshal reads it back.
            _os_.marshal(this.teamid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.teamid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueWatch)
            {
                CsLeagueWatch _o_ = (CsLeagueWatch)_o1_;
                if (teamid != _o_.teamid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash is teamid itself; for example, 300 hashes to 300.
            _h_ += teamid;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.teamid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(CsLeagueWatch _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // teamid 300 against 100 gives 200, so callers should use only the sign.
            c = this.teamid - _o_.teamid;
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
                return new CsLeagueWatch();
            }
        }
    }
}
