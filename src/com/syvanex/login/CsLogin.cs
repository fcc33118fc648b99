/*
 * Carries a password string, a username string and an int rejoin, with both strings written and
 * read using the utf-16 encoding name. marshal and unmarshal use the order password, username,
 * rejoin, so they must change together. Its process does nothing, and ToString prints only string
 * lengths.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.login
{
    public class CsLogin : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1179649;
        public System.String password;
        public System.String username;
        public Int32 rejoin;

        public CsLogin()
        {
            // Empty strings keep Equals, GetHashCode and ToString from calling members on null in
            // a fresh instance.
            password = System.String.Empty;
            username = System.String.Empty;
        }

        public CsLogin(System.String _password_, System.String _username_, Int32 _rejoin_)
        {
            this.password = _password_;
            this.username = _username_;
            this.rejoin = _rejoin_;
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
            _os_.marshal(password, "utf-16");
            _os_.marshal(username, "utf-16");
            _os_.marshal(rejoin);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reads in marshal's order; if the order differed, password would receive the
            // username's text.
            password = _os_.unmarshal_String("utf-16");
            username = _os_.unmarshal_String("utf-16");
            rejoin = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLogin)
            {
                CsLogin _o_ = (CsLogin)_o1_;
                if (!password.Equals(_o_.password)) return false;
                if (!username.Equals(_o_.username)) return false;
                if (rejoin != _o_.rejoin) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // Sum of both string hashes and rejoin.
            __h__ += password.GetHashCode();
            __h__ += username.GetHashCode();
            __h__ += (int)rejoin;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            // Prints T plus the length of each string, so an 8-character password shows as T8 and
            // never as text; e.g. (T8,T5,0,).
            __sb__.Append("T").Append(password.Length).Append(",");
            __sb__.Append("T").Append(username.Length).Append(",");
            __sb__.Append(rejoin).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }

        public class Factory : IFactory
        {
            public Factory()
            {
            }

            public xio.Protocol Create()
            {
                return new CsLogin();
            }
        }

    }
}
