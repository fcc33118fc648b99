/*
 * A message with no fields, so marshal and unmarshal leave the stream untouched and process does
 * nothing. Only the type code returned by getType distinguishes it.
 */
namespace com.syvanex.society
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class CsClearChallengeJoin : Protocol
    {
        public const int PROTOCOL_TYPE = 0x140035;

        public CsClearChallengeJoin()
        {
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

        /// <summary>
        /// Writes nothing, so the encoded body is empty and unmarshal must read nothing back.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            // With no fields to compare, any two instances of this class are equal.
            if (_o1_ is CsClearChallengeJoin)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Every instance hashes to 0, which agrees with Equals treating all instances as
            // equal.
            int num = 0;
            return (0 + num);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // The text form is always "()".
            builder.Append("(");
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(CsClearChallengeJoin _o_)
        {
            // Always returns 0, since no field can make two instances differ.
            int num = 0;
            if (_o_ == this)
            {
                return 0;
            }
            return num;
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new CsClearChallengeJoin();
            }
        }
    }
}
