/*
 * Carries one int, id, as its whole payload; process is empty, so a decoded instance triggers
 * nothing here. The other members write and read that int and base equality, hashing, text form
 * and ordering on it.
 */
namespace com.syvanex.society
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class CsAlowJoin : Protocol
    {
        public const int PROTOCOL_TYPE = 0x140010;
        public int id;

        public CsAlowJoin()
        {
        }

        public CsAlowJoin(int _id_)
        {
            this.id = _id_;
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
            // The payload is exactly one int, and unmarshal reads exactly one back.
            _os_.marshal(this.id);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.id = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is CsAlowJoin)
            {
                CsAlowJoin join = (CsAlowJoin) _o1_;
                if (this.id != join.id)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is id itself: id 42 hashes to 42.
            return (0 + this.id);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            // id 42 prints as "(42,)".
            builder.Append(this.id).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(CsAlowJoin _o_)
        {
            int id = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // Returns the difference, not a fixed -1 or 1: id 42 against 40 gives 2, and only its
            // sign shows the order.
            id = this.id - _o_.id;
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
                // Returns an instance from the parameterless constructor, whose id stays 0 until
                // unmarshal sets it.
                return new CsAlowJoin();
            }
        }
    }
}
