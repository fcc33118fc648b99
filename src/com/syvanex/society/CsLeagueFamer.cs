/*
 * Builds a message whose only field is seasonnum, a single int that marshal writes and unmarshal
 * reads back. getType reports PROTOCOL_TYPE. Equals, GetHashCode and CompareTo look only at
 * seasonnum, and the nested Factory returns a default instance whose seasonnum is 0.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    public class CsLeagueFamer : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310812;

        public int seasonnum;

        public CsLeagueFamer()
        {
        }

        public CsLeagueFamer(int _seasonnum_)
        {
            this.seasonnum = _seasonnum_;
        }

        protected override void process()
        {
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Always valid: no range is checked on seasonnum.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.seasonnum);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.seasonnum = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueFamer)
            {
                CsLeagueFamer _o_ = (CsLeagueFamer)_o1_;
                if (seasonnum != _o_.seasonnum) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash is seasonnum itself, so equal messages give equal hashes.
            _h_ += seasonnum;
            return _h_;
        }

        public override String ToString()
        {
            // Formats as "(seasonnum,)"; for example, 12 gives "(12,)".
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.seasonnum).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Orders by seasonnum through subtraction, so 3 against 8 gives -5 and only the sign is
        /// meaningful; the same instance returns 0 at once.
        /// </summary>
        public int CompareTo(CsLeagueFamer _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            c = this.seasonnum - _o_.seasonnum;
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
                return new CsLeagueFamer();
            }
        }
    }
}
