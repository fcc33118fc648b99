/*
 * Carries an Octets buffer, code, and an int, par, and hands a processed instance to
 * UserManager.Response. marshal writes code and then par, and unmarshal reads them back in that
 * order. ToString shows only the buffer's size.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.login
{
    public class ScClientCheck : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1179658;
        public Octets code;
        public Int32 par;

        public ScClientCheck()
        {
            // A non-null default lets Equals, GetHashCode and ToString work before unmarshal
            // replaces it.
            code = new Octets();
        }

        public ScClientCheck(Octets _code_, Int32 _par_)
        {
            this.code = _code_;
            this.par = _par_;
        }

        protected override void process()
        {
            UserManager.Response(this);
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
            _os_.marshal(code);
            _os_.marshal(par);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // The buffer is read first because marshal wrote it first; par follows it.
            code = _os_.unmarshal_Octets();
            par = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScClientCheck)
            {
                ScClientCheck _o_ = (ScClientCheck)_o1_;
                if (!code.Equals(_o_.code)) return false;
                if (par != _o_.par) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // Adds the buffer's hash to par.
            __h__ += code.GetHashCode();
            __h__ += (int)par;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            // Shows B plus code.size(), e.g. B16, rather than the buffer's contents.
            __sb__.Append("B").Append(code.size()).Append(",");
            __sb__.Append(par).Append(",");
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
                return new ScClientCheck();
            }
        }

    }
}
