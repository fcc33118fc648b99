/*
 * Builds a message with no fields: marshal and unmarshal pass the stream through unchanged, so
 * only PROTOCOL_TYPE from getType identifies it. Every instance equals every other, hashes to 0,
 * compares as 0 and prints as "()". Factory returns a new empty instance.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 获取战队排行
    **/
    public class CsLeagueRank : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310840;

        public CsLeagueRank()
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
        /// Nothing to check, so the result is always true.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Nothing is written; the method returns the same stream, as the other messages do.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            return _os_;
        }

        /// <summary>
        /// A type match alone decides equality, because there is no state to compare; null and
        /// other types give false.
        /// </summary>
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueRank)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Always 0, which fits with all instances being equal.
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
        /// Always 0, since there is no field to order by.
        /// </summary>
        public int CompareTo(CsLeagueRank _o_)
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
                return new CsLeagueRank();
            }
        }
    }
}
