/*
 * Carries a name encoded as UTF-16 followed by three ints, icon, flag and moneytype; process is
 * empty, so decoding an instance triggers nothing here. marshal and unmarshal share that order
 * with the string first, and Equals and GetHashCode cover all four fields. It defines no
 * CompareTo.
 */
namespace com.syvanex.society
{
    using com.syvanex.io;
    using System;
    using System.Text;
    using xio;

    public class CsCreate : Protocol
    {
        public const int PROTOCOL_TYPE = 0x140001;
        /// <summary>
        /// Named values 0 and 1 for gold and gem. moneytype is still written as a plain int, and
        /// nothing here checks it against them.
        /// </summary>
        public const int TYPE_GOLD = 0;
        public const int TYPE_GEM = 1;
        public string name;
        public int icon;
        public int flag;
        public int moneytype;

        public CsCreate()
        {
            // name starts as an empty string rather than null. Equals, GetHashCode and ToString
            // call members of name, so this lets them work on an unfilled instance.
            this.name = string.Empty;
        }

        public CsCreate(string _name_, int _icon_, int _flag_, int _moneytype_)
        {
            this.name = _name_;
            this.icon = _icon_;
            this.flag = _flag_;
            this.moneytype = _moneytype_;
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
            // The string goes first with an explicit encoding. unmarshal must name the same
            // encoding and read the string before the ints.
            _os_.marshal(this.name, "utf-16");
            _os_.marshal(this.icon);
            _os_.marshal(this.flag);
            _os_.marshal(this.moneytype);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.name = _os_.unmarshal_String("utf-16");
            this.icon = _os_.unmarshal_int();
            this.flag = _os_.unmarshal_int();
            this.moneytype = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is CsCreate)
            {
                CsCreate create = (CsCreate) _o1_;
                if (!this.name.Equals(create.name))
                {
                    return false;
                }
                if (this.icon != create.icon)
                {
                    return false;
                }
                if (this.flag != create.flag)
                {
                    return false;
                }
                if (this.moneytype != create.moneytype)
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
            // Combines the string's own hash with the three ints by plain addition, so equal
            // messages, which have equal names and ints, hash alike.
            num += this.name.GetHashCode();
            num += this.icon;
            num += this.flag;
            return (num + this.moneytype);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            // Shows the name only as T plus its length: name "Guild", icon 3, flag 1, moneytype 0
            // prints as "(T5,3,1,0,)".
            builder.Append("T").Append(this.name.Length).Append(",");
            builder.Append(this.icon).Append(",");
            builder.Append(this.flag).Append(",");
            builder.Append(this.moneytype).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new CsCreate();
            }
        }
    }
}
