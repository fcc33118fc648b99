/*
 * Carries two ints, remaintime then givegem, and on processing passes both to
 * ActivityManager.WeekCardReturn. The same field order governs the stream layout and every
 * comparison method. An instance from Factory holds 0 in both fields until unmarshal fills them.
 */
namespace com.syvanex.shop
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class ScWeekCardReturn : Protocol
    {
        public const int PROTOCOL_TYPE = 0x10001f;
        public int remaintime;
        public int givegem;

        public ScWeekCardReturn()
        {
        }

        /// <summary>
        /// remaintime is the first argument and givegem the second, matching the order in which
        /// they are written and read.
        /// </summary>
        public ScWeekCardReturn(int _remaintime_, int _givegem_)
        {
            this.remaintime = _remaintime_;
            this.givegem = _givegem_;
        }

        protected override void process()
        {
            ActivityManager.WeekCardReturn(this.remaintime, this.givegem);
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
            // unmarshal reads remaintime first and givegem second, so this write order must not
            // change on only one side.
            _os_.marshal(this.remaintime);
            _os_.marshal(this.givegem);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.remaintime = _os_.unmarshal_int();
            this.givegem = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScWeekCardReturn)
            {
                ScWeekCardReturn @return = (ScWeekCardReturn) _o1_;
                if (this.remaintime != @return.remaintime)
                {
                    return false;
                }
                if (this.givegem != @return.givegem)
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
            num += this.remaintime;
            // Sums the two fields: remaintime 7 and givegem 50 hash to 57.
            return (num + this.givegem);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            builder.Append(this.remaintime).Append(",");
            builder.Append(this.givegem).Append(",");
            // For that example the text form is "(7,50,)", with each value followed by a comma.
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(ScWeekCardReturn _o_)
        {
            int remaintime = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // remaintime orders first, and givegem counts only when remaintime ties. remaintime 7
            // against 3 returns 4; with remaintime 7 on both and givegem 50 against 80, it returns
            // -30.
            remaintime = this.remaintime - _o_.remaintime;
            if (remaintime != 0)
            {
                return remaintime;
            }
            remaintime = this.givegem - _o_.givegem;
            if (remaintime != 0)
            {
                return remaintime;
            }
            return remaintime;
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScWeekCardReturn();
            }
        }
    }
}
