/*
 * Builds a request for a page of members in a chosen order, carrying pageindex and then ranktype,
 * both ints sent in that order. The RANK_ constants, 0 through 5, name values for ranktype, but
 * _validator_ does not check that ranktype is one of them. Equality and ordering combine both
 * fields. The nested Factory supplies an instance with pageindex 0 and ranktype 0, which equals
 * RANK_LEVEL.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 成员列表，pageindex 页；
    **/
    public class CsMemberList : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310751;

        /// <summary>
        /// The six values run consecutively from 0 to 5; a ranktype outside that range still
        /// marshals unchanged.
        /// </summary>
        public const int RANK_LEVEL = 0;
        public const int RANK_CONTRI = 1;
        public const int RANK_JOB = 2;
        public const int RANK_RANKWINS = 3;
        public const int RANK_ONLINE = 4;
        public const int RANK_VIPLEVEL = 5;

        /// <summary>
        /// Not bounds-checked here, and 0 by default.
        /// </summary>
        public int pageindex;
        public int ranktype;

        public CsMemberList()
        {
        }

        public CsMemberList(int _pageindex_, int _ranktype_)
        {
            this.pageindex = _pageindex_;
            this.ranktype = _ranktype_;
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
            // pageindex goes first, and unmarshal relies on this order.
            _os_.marshal(this.pageindex);
            _os_.marshal(this.ranktype);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.pageindex = _os_.unmarshal_int();
            this.ranktype = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsMemberList)
            {
                CsMemberList _o_ = (CsMemberList)_o1_;
                if (pageindex != _o_.pageindex) return false;
                if (ranktype != _o_.ranktype) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash is a sum: page 2 with RANK_JOB (2) gives 4, the same as page 4 with
            // RANK_LEVEL (0).
            _h_ += pageindex;
            _h_ += ranktype;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.pageindex).Append(",");
            _sb_.Append(this.ranktype).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Compares the page first and then ranktype, so (1, 5) sorts before (2, 0) because 1 - 2 =
        /// -1.
        /// </summary>
        public int CompareTo(CsMemberList _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            c = this.pageindex - _o_.pageindex;
            if (0 != c) return c;
            c = this.ranktype - _o_.ranktype;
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
                return new CsMemberList();
            }
        }
    }
}
