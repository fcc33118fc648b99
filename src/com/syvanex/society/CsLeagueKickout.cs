/*
 * Builds a message that names a kick-out type and the role to remove, two ints that marshal writes
 * as kickouttype then kickoutroleid and unmarshal reads back in the same order. No constants for
 * kickouttype are declared here, and _validator_ accepts any value. Equals, GetHashCode, ToString
 * and CompareTo use both fields, and Factory returns a zeroed instance.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 战队里踢出角色
    **/
    public class CsLeagueKickout : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310802;

        public int kickouttype;
        public int kickoutroleid;

        public CsLeagueKickout()
        {
        }

        public CsLeagueKickout(int _kickouttype_, int _kickoutroleid_)
        {
            this.kickouttype = _kickouttype_;
            this.kickoutroleid = _kickoutroleid_;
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
            // The order matters: if these two lines were swapped without swapping unmarshal, the
            // role id would be read as the type.
            _os_.marshal(this.kickouttype);
            _os_.marshal(this.kickoutroleid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.kickouttype = _os_.unmarshal_int();
            this.kickoutroleid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueKickout)
            {
                CsLeagueKickout _o_ = (CsLeagueKickout)_o1_;
                if (kickouttype != _o_.kickouttype) return false;
                if (kickoutroleid != _o_.kickoutroleid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // Adds both fields, so type 1 and role 200 hash to 201.
            _h_ += kickouttype;
            _h_ += kickoutroleid;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // Prints "(kickouttype,kickoutroleid,)", for example "(1,200,)".
            _sb_.Append(this.kickouttype).Append(",");
            _sb_.Append(this.kickoutroleid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// kickouttype decides first, and kickoutroleid is compared only when the types are equal.
        /// </summary>
        public int CompareTo(CsLeagueKickout _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            c = this.kickouttype - _o_.kickouttype;
            if (0 != c) return c;
            c = this.kickoutroleid - _o_.kickoutroleid;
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
                return new CsLeagueKickout();
            }
        }
    }
}
