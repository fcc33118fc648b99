/*
 * Carries two ints, id then admintype, written and read in that order. process is empty, so a
 * decoded instance triggers nothing here. The other members handle the stream layout, equality,
 * hashing, text form and ordering.
 */
namespace com.syvanex.society
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class CsAdminAsign : Protocol
    {
        public const int PROTOCOL_TYPE = 0x140009;
        public int id;
        public int admintype;

        public CsAdminAsign()
        {
        }

        /// <summary>
        /// id goes into the first argument and admintype the second. Both are ints, so swapped
        /// arguments still compile.
        /// </summary>
        public CsAdminAsign(int _id_, int _admintype_)
        {
            this.id = _id_;
            this.admintype = _admintype_;
        }

        protected override void process()
        {
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Reports every instance valid; no range check is made on id or admintype.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // unmarshal reads id then admintype, and both sides must keep this order, as swapping
            // it would exchange the values without any error.
            _os_.marshal(this.id);
            _os_.marshal(this.admintype);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.id = _os_.unmarshal_int();
            this.admintype = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is CsAdminAsign)
            {
                CsAdminAsign asign = (CsAdminAsign) _o1_;
                if (this.id != asign.id)
                {
                    return false;
                }
                if (this.admintype != asign.admintype)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int num = 0;
            num += this.id;
            // Sum of both fields: id 12 with admintype 2 hashes to 14.
            return (num + this.admintype);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            builder.Append(this.id).Append(",");
            builder.Append(this.admintype).Append(",");
            // That pair prints as "(12,2,)".
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(CsAdminAsign _o_)
        {
            int id = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // id decides first and admintype only breaks ties. id 12 against 9 returns 3; id 12 on
            // both with admintype 2 against 1 returns 1.
            id = this.id - _o_.id;
            if (id != 0)
            {
                return id;
            }
            id = this.admintype - _o_.admintype;
            if (id != 0)
            {
                return id;
            }
            return id;
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new CsAdminAsign();
            }
        }
    }
}
