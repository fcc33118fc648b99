/*
 * Builds a team-creation message that carries a LeagueTeamDetail in info and a list of invited
 * member ids, and reports PROTOCOL_TYPE through getType. marshal writes info, then the member
 * count as a compact uint32, then each id. unmarshal reads the same fields back in that same
 * order, so the two methods must change together. The nested Factory returns a default-constructed
 * instance, which has the non-null info and the empty member list that unmarshal needs.
 */
using System;
using com.syvanex.io;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.society
{
    /** 创建战队。
    **/
    public class CsLeagueCreateTeam : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1310796;

        public LeagueTeamDetail info; // 战队详细信息。
        public List<int> member; // 邀请的成员。

        /// <summary>
        /// Allocates both fields because unmarshal fills info in place and appends to member; if
        /// either were null, unmarshal would throw.
        /// </summary>
        public CsLeagueCreateTeam()
        {
            info = new LeagueTeamDetail();
            member = new List<int>();
        }

        /// <summary>
        /// Stores the given references as they are, so later changes to the caller's list show in
        /// this message; a null member makes marshal throw at member.Count.
        /// </summary>
        public CsLeagueCreateTeam(LeagueTeamDetail _info_, List<int> _member_)
        {
            this.info = _info_;
            this.member = _member_;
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
            // The message is valid exactly when info passes its own validator; member ids are not
            // checked.
            if (!info._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.info);
            // The count prefix tells unmarshal how many ints follow; for ids {7, 9} this writes
            // count 2, then 7, then 9.
            _os_.compact_uint32(this.member.Count);
            foreach (int _v_ in this.member)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.info.unmarshal(_os_);
            // Reads the count once and counts down to zero, so a count of 0 skips the loop; ids
            // are appended after whatever member already holds.
            for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
            {
                int _v_;
                _v_ = _os_.unmarshal_int();
                this.member.Add(_v_);
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsLeagueCreateTeam)
            {
                CsLeagueCreateTeam _o_ = (CsLeagueCreateTeam)_o1_;
                if (!info.Equals(_o_.info)) return false;
                if (!member.Equals(_o_.member)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += info.GetHashCode();
            _h_ += member.GetHashCode();
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // Prints info and the list through their own ToString, each followed by a comma,
            // inside parentheses.
            _sb_.Append(this.info).Append(",");
            _sb_.Append(this.member).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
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
                return new CsLeagueCreateTeam();
            }
        }
    }
}
