/*
 * Carries one int, id; process is empty, so a decoded instance triggers nothing here. marshal and
 * unmarshal move that single int, and equality, hashing, text form and ordering depend on it
 * alone.
 */
namespace com.syvanex.society
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class CsEndlessExchange : Protocol
    {
        public const int PROTOCOL_TYPE = 0x14003c;
        public int id;

        public CsEndlessExchange()
        {
        }

        /// <summary>
        /// Stores id as given; _validator_ checks nothing, so any int value is accepted.
        /// </summary>
        public CsEndlessExchange(int _id_)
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
            // One int out here and one int in via unmarshal; nothing else is on the stream for
            // this message.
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
            if (_o1_ is CsEndlessExchange)
            {
                CsEndlessExchange exchange = (CsEndlessExchange) _o1_;
                if (this.id != exchange.id)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is id itself: id 7 hashes to 7.
            return (0 + this.id);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            // id 7 prints as "(7,)".
            builder.Append(this.id).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(CsEndlessExchange _o_)
        {
            int id = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // Returns the raw difference: id 7 against 10 gives -3, so only the sign marks the
            // order.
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
                return new CsEndlessExchange();
            }
        }
    }
}
