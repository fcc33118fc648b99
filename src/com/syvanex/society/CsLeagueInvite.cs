/*
 * Builds a message that names an invite type and the role being invited, both ints, which marshal
 * sends and unmarshal reads in that order. INTEAM, CREATETEAM and BACKTEAM are values for
 * invitetype, but nothing here checks that invitetype holds one of them. Equality, hashing and
 * ordering use both fields, and the nested Factory supplies a zero-filled instance.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 战队邀请
    **/
    public class CsLeagueInvite : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310798;

        public const int INTEAM = 1; // 邀请加入战队。
        public const int CREATETEAM = 2; // 邀请建立战队。
        public const int BACKTEAM = 3; // 被拉回到战队。

        /// <summary>
        /// The default constructor leaves this at 0, a value that none of the constants above use.
        /// </summary>
        public int invitetype;
        public int beinviteroleid;

        public CsLeagueInvite()
        {
        }

        public CsLeagueInvite(int _invitetype_, int _beinviteroleid_)
        {
            this.invitetype = _invitetype_;
            this.beinviteroleid = _beinviteroleid_;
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
            // On the wire invitetype comes before beinviteroleid, and unmarshal must read them in
            // this same order.
            _os_.marshal(this.invitetype);
            _os_.marshal(this.beinviteroleid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.invitetype = _os_.unmarshal_int();
            this.beinviteroleid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueInvite)
            {
                CsLeagueInvite _o_ = (CsLeagueInvite)_o1_;
                if (invitetype != _o_.invitetype) return false;
                if (beinviteroleid != _o_.beinviteroleid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash is the sum of both fields, so type 1 with role 100 hashes to 101, the same
            // as type 2 with role 99; Equals still tells the two apart.
            _h_ += invitetype;
            _h_ += beinviteroleid;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.invitetype).Append(",");
            _sb_.Append(this.beinviteroleid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Compares invitetype first and falls back to beinviteroleid only on a tie; for example,
        /// (1, 50) sorts before (2, 10) because 1 - 2 = -1.
        /// </summary>
        public int CompareTo(CsLeagueInvite _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            c = this.invitetype - _o_.invitetype;
            if (0 != c) return c;
            c = this.beinviteroleid - _o_.beinviteroleid;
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
                return new CsLeagueInvite();
            }
        }
    }
}
