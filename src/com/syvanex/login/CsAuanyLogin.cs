/*
 * Carries login data: three Octets buffers (password, username, challenge), an int rejoin, and two
 * strings, uuid and version. marshal writes them in that order, with the buffers as Octets and the
 * strings using the utf-16 encoding name. unmarshal reads them back in the same order, so both
 * methods must change together. Its process does nothing, and ToString reports only sizes, never
 * contents.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.login
{
    public class CsAuanyLogin : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1179651;
        public Octets password;
        public Octets username;
        public Octets challenge;
        public Int32 rejoin;
        public System.String uuid;
        public System.String version;

        public CsAuanyLogin()
        {
            // Non-null defaults let Equals, GetHashCode and ToString run on a fresh instance;
            // unmarshal replaces each of them.
            password = new Octets();
            username = new Octets();
            challenge = new Octets();
            uuid = System.String.Empty;
            version = System.String.Empty;
        }

        public CsAuanyLogin(Octets _password_, Octets _username_, Octets _challenge_, Int32 _rejoin_, System.String _uuid_, System.String _version_)
        {
            this.password = _password_;
            this.username = _username_;
            this.challenge = _challenge_;
            this.rejoin = _rejoin_;
            this.uuid = _uuid_;
            this.version = _version_;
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
            _os_.marshal(password);
            _os_.marshal(username);
            _os_.marshal(challenge);
            _os_.marshal(rejoin);
            // Both strings use the same encoding name that unmarshal passes when reading them.
            _os_.marshal(uuid, "utf-16");
            _os_.marshal(version, "utf-16");
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Each field takes what the stream returns, in the order marshal wrote them.
            password = _os_.unmarshal_Octets();
            username = _os_.unmarshal_Octets();
            challenge = _os_.unmarshal_Octets();
            rejoin = _os_.unmarshal_int();
            uuid = _os_.unmarshal_String("utf-16");
            version = _os_.unmarshal_String("utf-16");
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsAuanyLogin)
            {
                CsAuanyLogin _o_ = (CsAuanyLogin)_o1_;
                if (!password.Equals(_o_.password)) return false;
                if (!username.Equals(_o_.username)) return false;
                if (!challenge.Equals(_o_.challenge)) return false;
                if (rejoin != _o_.rejoin) return false;
                if (!uuid.Equals(_o_.uuid)) return false;
                if (!version.Equals(_o_.version)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // Sums the hash codes of all six fields, with rejoin added as its int value.
            __h__ += password.GetHashCode();
            __h__ += username.GetHashCode();
            __h__ += challenge.GetHashCode();
            __h__ += (int)rejoin;
            __h__ += uuid.GetHashCode();
            __h__ += version.GetHashCode();
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            // Each buffer is shown as B plus its size and each string as T plus its length, so a
            // log line shows lengths but not the password or username; e.g. a 6-byte password
            // prints as B6.
            __sb__.Append("B").Append(password.size()).Append(",");
            __sb__.Append("B").Append(username.size()).Append(",");
            __sb__.Append("B").Append(challenge.size()).Append(",");
            __sb__.Append(rejoin).Append(",");
            __sb__.Append("T").Append(uuid.Length).Append(",");
            __sb__.Append("T").Append(version.Length).Append(",");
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
                return new CsAuanyLogin();
            }
        }

    }
}
