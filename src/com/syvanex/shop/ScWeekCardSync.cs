/*
 * Carries two ints, cardid then desttime, and on processing passes both to
 * ActivityManager.WeekCardSync. Stream layout, equality, hashing, text form and ordering all use
 * cardid before desttime.
 */
namespace com.syvanex.shop
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class ScWeekCardSync : Protocol
    {
        public const int PROTOCOL_TYPE = 0x100015;
        public int cardid;
        public int desttime;

        public ScWeekCardSync()
        {
        }

        public ScWeekCardSync(int _cardid_, int _desttime_)
        {
            this.cardid = _cardid_;
            this.desttime = _desttime_;
        }

        protected override void process()
        {
            ActivityManager.WeekCardSync(this.cardid, this.desttime);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Performs no check and reports every message valid, whatever the field values.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // The two writes must stay in the order unmarshal reads them. Both are ints, so a
            // mismatch would not fail but would swap the values.
            _os_.marshal(this.cardid);
            _os_.marshal(this.desttime);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.cardid = _os_.unmarshal_int();
            this.desttime = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScWeekCardSync)
            {
                ScWeekCardSync sync = (ScWeekCardSync) _o1_;
                if (this.cardid != sync.cardid)
                {
                    return false;
                }
                if (this.desttime != sync.desttime)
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
            num += this.cardid;
            // Plain sum of both fields: cardid 2 and desttime 1000 hash to 1002. So does cardid 1
            // with desttime 1001, which Equals then separates.
            return (num + this.desttime);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            builder.Append(this.cardid).Append(",");
            // That first pair prints as "(2,1000,)", with a comma after each field.
            builder.Append(this.desttime).Append(",");
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(ScWeekCardSync _o_)
        {
            int cardid = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // cardid decides the order and desttime only breaks ties. cardid 2 against 5 gives -3,
            // while equal cardids with desttime 1000 against 400 give 600.
            cardid = this.cardid - _o_.cardid;
            if (cardid != 0)
            {
                return cardid;
            }
            cardid = this.desttime - _o_.desttime;
            if (cardid != 0)
            {
                return cardid;
            }
            return cardid;
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScWeekCardSync();
            }
        }
    }
}
