/*
 * Carries one int, page, written and read as the only payload; process is empty, so a decoded
 * instance triggers nothing here. Equality, hashing, text form and ordering use page alone.
 */
namespace com.syvanex.society
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class CsEndlessFactionRank : Protocol
    {
        public const int PROTOCOL_TYPE = 0x140030;
        public int page;

        public CsEndlessFactionRank()
        {
        }

        /// <summary>
        /// page is stored as given; no check rejects 0 or negative values, here or in _validator_.
        /// </summary>
        public CsEndlessFactionRank(int _page_)
        {
            this.page = _page_;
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
            // A single int forms the whole body, read back by unmarshal as one int.
            _os_.marshal(this.page);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.page = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is CsEndlessFactionRank)
            {
                CsEndlessFactionRank rank = (CsEndlessFactionRank) _o1_;
                if (this.page != rank.page)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hash equals page: page 3 hashes to 3.
            return (0 + this.page);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            // page 3 prints as "(3,)".
            builder.Append(this.page).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(CsEndlessFactionRank _o_)
        {
            int page = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // page 3 against page 1 returns 2, and equal pages return 0.
            page = this.page - _o_.page;
            if (page != 0)
            {
                return page;
            }
            return page;
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                // Returns an instance from the parameterless constructor; page stays 0 until
                // unmarshal or the caller sets it.
                return new CsEndlessFactionRank();
            }
        }
    }
}
