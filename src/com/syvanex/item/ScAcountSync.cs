/*
 * Carries three int balances, gold, money and diamond, and hands a processed instance to
 * UserManager.SynAccount. marshal writes the three ints in that order and unmarshal reads them
 * back in the same order, so reordering either side would shift values between fields. Equals,
 * GetHashCode and CompareTo each cover all three fields.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.item
{
    public class ScAcountSync : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 983043;
        public Int32 gold;
        public Int32 money;
        public Int32 diamond;

        public ScAcountSync()
        {
        }

        public ScAcountSync(Int32 _gold_, Int32 _money_, Int32 _diamond_)
        {
            this.gold = _gold_;
            this.money = _money_;
            this.diamond = _diamond_;
        }

        protected override void process()
        {
            UserManager.SynAccount(this);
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
            // This field order is the wire layout and must match unmarshal.
            _os_.marshal(gold);
            _os_.marshal(money);
            _os_.marshal(diamond);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            gold = _os_.unmarshal_int();
            money = _os_.unmarshal_int();
            diamond = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScAcountSync)
            {
                ScAcountSync _o_ = (ScAcountSync)_o1_;
                if (gold != _o_.gold) return false;
                if (money != _o_.money) return false;
                if (diamond != _o_.diamond) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // Sums the three values: gold 10, money 20 and diamond 5 hash to 35, and so do gold
            // 20, money 10 and diamond 5.
            __h__ += (int)gold;
            __h__ += (int)money;
            __h__ += (int)diamond;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            __sb__.Append(gold).Append(",");
            __sb__.Append(money).Append(",");
            __sb__.Append(diamond).Append(",");
            // Output looks like (10,20,5,), with a comma after every field.
            __sb__.Append(")");
            return __sb__.ToString();
        }


        public int CompareTo(ScAcountSync _o_)
        {
            if (_o_ == this) return 0;
            int c = 0;
            // Compares gold, then money, then diamond, and returns the first nonzero difference;
            // e.g. with equal gold, money 8 against 3 gives 5 and diamond is never examined.
            c = (int)(gold - _o_.gold);
            if (0 != c) return c;
            c = (int)(money - _o_.money);
            if (0 != c) return c;
            c = (int)(diamond - _o_.diamond);
            if (0 != c) return c;
            return c;
        }

        public class Factory : IFactory
        {
            public Factory()
            {
            }

            public xio.Protocol Create()
            {
                return new ScAcountSync();
            }
        }

    }
}
