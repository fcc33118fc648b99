/*
 * Builds a message that carries seasonnum and ranknum, which marshal writes in that order and
 * unmarshal reads back in the same order. getType returns PROTOCOL_TYPE. Equals needs both fields
 * to match, GetHashCode sums them, CompareTo orders by season and then rank, and ToString lists
 * both. The nested Factory creates an instance with both fields 0.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.society
{
    /** 获取竞技场比赛详细信息
    **/
    public class CsLeagueRecordDetail : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310814;

        public int seasonnum;
        public int ranknum;

        public CsLeagueRecordDetail()
        {
        }

        public CsLeagueRecordDetail(int _seasonnum_, int _ranknum_)
        {
            this.seasonnum = _seasonnum_;
            this.ranknum = _ranknum_;
        }

        protected override void process()
        {
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Accepts any pair of values, including zero and negative ones.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // seasonnum must stay first, because unmarshal reads the first int into seasonnum.
            _os_.marshal(this.seasonnum);
            _os_.marshal(this.ranknum);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.seasonnum = _os_.unmarshal_int();
            this.ranknum = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueRecordDetail)
            {
                CsLeagueRecordDetail _o_ = (CsLeagueRecordDetail)_o1_;
                if (seasonnum != _o_.seasonnum) return false;
                if (ranknum != _o_.ranknum) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash is a sum: season 5 with rank 3 gives 8, as does season 3 with rank 5, and
            // Equals still separates them.
            _h_ += seasonnum;
            _h_ += ranknum;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.seasonnum).Append(",");
            _sb_.Append(this.ranknum).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// The season decides first, so (5, 1) against (4, 9) gives 1 from 5 - 4; ranknum is
        /// compared only within the same season.
        /// </summary>
        public int CompareTo(CsLeagueRecordDetail _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            c = this.seasonnum - _o_.seasonnum;
            if (0 != c) return c;
            c = this.ranknum - _o_.ranknum;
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
                return new CsLeagueRecordDetail();
            }
        }
    }
}
