/*
 * Builds a review-result message that carries res and the roleid it applies to, two ints sent in
 * that order. ACCEPT and REFUSE name the two result values, and the default res of 0 equals
 * ACCEPT. Equality, hashing and ordering combine both fields, and Factory returns a default
 * instance.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 战队审核
    **/
    public class CsLeagueJoinRes : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310830;

        /// <summary>
        /// 0 is also the default for res, so a message built with the no-argument constructor reads
        /// as ACCEPT until res is set.
        /// </summary>
        public const int ACCEPT = 0;
        public const int REFUSE = -1;

        public int res;
        public int roleid;

        public CsLeagueJoinRes()
        {
        }

        public CsLeagueJoinRes(int _res_, int _roleid_)
        {
            this.res = _res_;
            this.roleid = _roleid_;
        }

        protected override void process()
        {
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Always true; res is not checked to be ACCEPT or REFUSE.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // res must stay first, because unmarshal reads the first int into res.
            _os_.marshal(this.res);
            _os_.marshal(this.roleid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.res = _os_.unmarshal_int();
            this.roleid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueJoinRes)
            {
                CsLeagueJoinRes _o_ = (CsLeagueJoinRes)_o1_;
                if (res != _o_.res) return false;
                if (roleid != _o_.roleid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash is the sum of both fields; for example, REFUSE (-1) with role 10 hashes to
            // 9.
            _h_ += res;
            _h_ += roleid;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.res).Append(",");
            _sb_.Append(this.roleid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(CsLeagueJoinRes _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // Orders by res first, so REFUSE (-1) against ACCEPT (0) gives -1 and refusals sort
            // ahead; roleid breaks ties.
            c = this.res - _o_.res;
            if (0 != c) return c;
            c = this.roleid - _o_.roleid;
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
                return new CsLeagueJoinRes();
            }
        }
    }
}
