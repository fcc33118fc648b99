/*
 * Builds a protocol message with no fields: marshal and unmarshal return the stream untouched, so
 * PROTOCOL_TYPE from getType is all that distinguishes it. Each instance equals any other CsQuit,
 * hashes to 0, compares as 0 and prints as "()". Factory returns a new instance.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 退出工会
    **/
    public class CsQuit : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310738;

        public CsQuit()
        {
        }

        protected override void process()
        {
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Always valid, since there is nothing to check.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            return _os_;
        }

        /// <summary>
        /// Any CsQuit matches; null and other types return false.
        /// </summary>
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsQuit)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// There are no fields, so every pair compares as 0.
        /// </summary>
        public int CompareTo(CsQuit _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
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
                return new CsQuit();
            }
        }
    }
}
