/*
 * Carries a name string in a message, written to and read from an OctetsStream with the "utf-16"
 * label. The default constructor sets name to String.Empty, so Equals, GetHashCode and ToString on
 * a fresh or decoded instance start from a non-null string. The process method is empty. The
 * Factory supplies the blank instance that unmarshal fills. Unlike the int messages, this class
 * has no CompareTo.
 */
using System;
using com.syvanex.io;
using System.Text;
namespace com.syvanex.friend
{
    public class RequestByName : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 917516;
        public String name;
        /// <summary>
        /// Starts from an empty string rather than null, because Equals, GetHashCode and ToString
        /// all call members on name.
        /// </summary>
        public RequestByName()
        {
            name = String.Empty;
        }
        /// <summary>
        /// Stores the reference as given.
        /// </summary>
        public RequestByName(String _name_)
        {
            name = _name_;
        }
        protected override void process()
        {
        }
        public override int getType()
        {
            return 917516;
        }
        public bool _validator_()
        {
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            // marshal and unmarshal must use the same encoding label, or the name will not read
            // back as the same text.
            _os_.marshal(name, "utf-16");
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            name = _os_.unmarshal_String("utf-16");
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is RequestByName)
            {
                RequestByName _o_ = (RequestByName)_o1_;
                // String.Equals is an ordinal, case-sensitive comparison, so "Ann" and "ann" are
                // treated as different.
                if (!name.Equals(_o_.name)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int _h_ = 0;
            // Adds the string's own hash code to zero, which makes it consistent with the ordinal
            // Equals above.
            _h_ += name.GetHashCode();
            return _h_;
        }
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // Prints T followed by the name's length, never its text. For example, a
            // five-character name gives "(T5,)".
            _sb_.Append("T").Append(name.Length).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() {}
            public xio.Protocol Create()
            {
                // Returns an instance whose name is String.Empty.
                return new RequestByName();
            }
        }
    }
}
