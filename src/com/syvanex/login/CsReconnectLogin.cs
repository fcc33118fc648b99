/*
 * Carries a single int role id, written and read as one int; its process does nothing. Equals,
 * GetHashCode and CompareTo use only roleid, and Factory supplies the blank instance that
 * unmarshal fills.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.login
{
    public class CsReconnectLogin : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1179655;
        public Int32 roleid;

        public CsReconnectLogin()
        {
        }

        public CsReconnectLogin(Int32 _roleid_)
        {
            this.roleid = _roleid_;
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
            // roleid is the entire payload.
            _os_.marshal(roleid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsReconnectLogin)
            {
                CsReconnectLogin _o_ = (CsReconnectLogin)_o1_;
                if (roleid != _o_.roleid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // The hash is roleid itself, e.g. 1001 hashes to 1001.
            __h__ += (int)roleid;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            // Prints as (10,) for roleid 10.
            __sb__.Append(roleid).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }


        public int CompareTo(CsReconnectLogin _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // Returns this roleid minus the other's: 10 against 12 gives -2, so this one sorts
            // first.
            c = (int)(roleid - _o_.roleid);
            if (0 != c) return c;
            return c;
        }

        public class Factory : IFactory
        {
            public Factory()
            {
            }

            public xio.Protocol Create()
            {
                return new CsReconnectLogin();
            }
        }

    }
}
