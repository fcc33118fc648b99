/*
 * Carries one text field, info, encoded as UTF-16 on the stream, and on processing hands the
 * message to SocietyManager.Response.
 */
namespace com.syvanex.society
{
    using com.syvanex.io;
    using System;
    using System.Text;
    using xio;

    public class ChangeNotice : Protocol
    {
        public const int PROTOCOL_TYPE = 0x14000e;
        public string info;

        public ChangeNotice()
        {
            // The default constructor sets info to an empty string, not null. Equals, GetHashCode
            // and ToString all call members of info, so this lets them run on a fresh or
            // factory-made instance.
            this.info = string.Empty;
        }

        public ChangeNotice(string _info_)
        {
            this.info = _info_;
        }

        protected override void process()
        {
            SocietyManager.Response(this);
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
            // The encoding name here must match the one unmarshal passes, or the text comes back
            // garbled.
            _os_.marshal(this.info, "utf-16");
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.info = _os_.unmarshal_String("utf-16");
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ChangeNotice)
            {
                ChangeNotice notice = (ChangeNotice) _o1_;
                // Compares the text by value with string.Equals, so two separate instances holding
                // the same characters are equal.
                if (!this.info.Equals(notice.info))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return (0 + this.info.GetHashCode());
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            // Shows only the length after a T, not the text itself: info "hello" prints as
            // "(T5,)".
            builder.Append("T").Append(this.info.Length).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ChangeNotice();
            }
        }
    }
}
