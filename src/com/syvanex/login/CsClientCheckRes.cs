/*
 * Carries one int result, written and read as a single int; its process does nothing. Equals,
 * GetHashCode and CompareTo each use only result, and Factory supplies the empty instance that
 * unmarshal fills.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.login
{
    public class CsClientCheckRes : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1179659;
        public Int32 result;

        public CsClientCheckRes()
        {
        }

        public CsClientCheckRes(Int32 _result_)
        {
            this.result = _result_;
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
            // result is the only field on the wire.
            _os_.marshal(result);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsClientCheckRes)
            {
                CsClientCheckRes _o_ = (CsClientCheckRes)_o1_;
                if (result != _o_.result) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // The hash equals result, e.g. 3 hashes to 3.
            __h__ += (int)result;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            // Prints as (3,) for result 3.
            __sb__.Append(result).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }


        public int CompareTo(CsClientCheckRes _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // Returns the difference of the two results: 5 against 2 gives 3, and 2 against 5
            // gives -3.
            c = (int)(result - _o_.result);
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
                return new CsClientCheckRes();
            }
        }

    }
}
