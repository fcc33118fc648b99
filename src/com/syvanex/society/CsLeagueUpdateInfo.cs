/*
 * Builds a message that wraps one LeagueTeamDetail in info and has no other fields. marshal hands
 * info to the stream, and unmarshal has info read itself from the stream in place, so info must
 * exist first; the default constructor, which the nested Factory uses, allocates it. Equality,
 * hashing and ToString delegate to info, and validity is info's own _validator_ result.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 修改战队信息
    **/
    public class CsLeagueUpdateInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310794;

        public LeagueTeamDetail info; // 战队详细信息。

        public CsLeagueUpdateInfo()
        {
            info = new LeagueTeamDetail();
        }

        /// <summary>
        /// Keeps the given reference; if it is null, unmarshal, Equals and GetHashCode throw when
        /// they call into info.
        /// </summary>
        public CsLeagueUpdateInfo(LeagueTeamDetail _info_)
        {
            this.info = _info_;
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
            if (!info._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.info);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Fills the existing info object rather than creating a new one.
            this.info.unmarshal(_os_);
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueUpdateInfo)
            {
                CsLeagueUpdateInfo _o_ = (CsLeagueUpdateInfo)_o1_;
                if (!info.Equals(_o_.info)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += info.GetHashCode();
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.info).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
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
                return new CsLeagueUpdateInfo();
            }
        }
    }
}
