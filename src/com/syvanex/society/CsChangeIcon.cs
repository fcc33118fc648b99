/*
 * Carries three ints, icon, flag and moneytype, in that order on the stream; process is empty, so
 * a decoded instance triggers nothing here. Equality, hashing, text form and ordering walk the
 * same three fields in the same order.
 */
namespace com.syvanex.society
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class CsChangeIcon : Protocol
    {
        public const int PROTOCOL_TYPE = 0x140027;
        /// <summary>
        /// Named values 0 and 1 for gold and gem. moneytype is stored and written as a plain int,
        /// and no code in this class compares it against them.
        /// </summary>
        public const int TYPE_GOLD = 0;
        public const int TYPE_GEM = 1;
        public int icon;
        public int flag;
        public int moneytype;

        public CsChangeIcon()
        {
        }

        public CsChangeIcon(int _icon_, int _flag_, int _moneytype_)
        {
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

        /// <summary>
        /// Accepts every instance; moneytype values other than 0 or 1 pass too.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // unmarshal mirrors the write order icon, flag, moneytype. All three are ints, so a
            // mismatched order on one side would swap values without error.
            _os_.marshal(this.icon);
            _os_.marshal(this.flag);
            _os_.marshal(this.moneytype);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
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
            if (_o1_ is CsChangeIcon)
            {
                CsChangeIcon icon = (CsChangeIcon) _o1_;
                if (this.icon != icon.icon)
                {
                    return false;
                }
                if (this.flag != icon.flag)
                {
                    return false;
                }
                if (this.moneytype != icon.moneytype)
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
            num += this.icon;
            num += this.flag;
            // Sums all three fields: icon 4, flag 2 and moneytype TYPE_GEM (1) hash to 7.
            return (num + this.moneytype);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            builder.Append(this.icon).Append(",");
            builder.Append(this.flag).Append(",");
            // That example prints as "(4,2,1,)".
            builder.Append(this.moneytype).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(CsChangeIcon _o_)
        {
            int icon = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // icon decides first, then flag, then moneytype. icon 4 against 6 returns -2 at once;
            // with icon and flag equal, moneytype 1 against 0 returns 1.
            icon = this.icon - _o_.icon;
            if (icon != 0)
            {
                return icon;
            }
            icon = this.flag - _o_.flag;
            if (icon != 0)
            {
                return icon;
            }
            icon = this.moneytype - _o_.moneytype;
            if (icon != 0)
            {
                return icon;
            }
            return icon;
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new CsChangeIcon();
            }
        }
    }
}
