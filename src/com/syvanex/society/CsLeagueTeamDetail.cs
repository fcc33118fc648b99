/*
 * Builds a message that carries a single int id, which marshal writes and unmarshal reads back,
 * and getType returns PROTOCOL_TYPE. Equals, GetHashCode, ToString and CompareTo all work from id
 * alone, and the nested Factory returns an instance with id 0. It holds only an id, unlike the
 * LeagueTeamDetail that CsLeagueCreateTeam carries.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 获取战队详细信息
    **/
    public class CsLeagueTeamDetail : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310810;

        /// <summary>
        /// Defaults to 0, and _validator_ does not reject that value.
        /// </summary>
        public int id;

        public CsLeagueTeamDetail()
        {
        }

        public CsLeagueTeamDetail(int _id_)
        {
            this.id = _id_;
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
            _os_.marshal(this.id);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.id = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueTeamDetail)
            {
                CsLeagueTeamDetail _o_ = (CsLeagueTeamDetail)_o1_;
                if (id != _o_.id) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash equals id.
            _h_ += id;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // For example, id 17 prints as "(17,)".
            _sb_.Append(this.id).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// id 5 against id 9 returns -4; only the sign gives the order.
        /// </summary>
        public int CompareTo(CsLeagueTeamDetail _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            c = this.id - _o_.id;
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
                return new CsLeagueTeamDetail();
            }
        }
    }
}
