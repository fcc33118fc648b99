/*
 * Carries four ints, addgem, addhonor, researchpoint and addgold, and on processing hands the
 * whole message to UserManager.Response. marshal and unmarshal use that fixed order, so adding a
 * field anywhere but the end on one side only would shift every later value. Equals, GetHashCode,
 * ToString and CompareTo walk the fields in the same order.
 */
namespace com.syvanex.shop
{
    using com.syvanex.io;
    using System.Text;
    using xio;

    public class ScVipLoginReward : Protocol
    {
        public const int PROTOCOL_TYPE = 0x10001d;
        public int addgem;
        public int addhonor;
        public int researchpoint;
        public int addgold;

        public ScVipLoginReward()
        {
        }

        /// <summary>
        /// Arguments map to fields in declaration order. Since all four are ints, a call that mixes
        /// up their positions still compiles.
        /// </summary>
        public ScVipLoginReward(int _addgem_, int _addhonor_, int _researchpoint_, int _addgold_)
        {
            this.addgem = _addgem_;
            this.addhonor = _addhonor_;
            this.researchpoint = _researchpoint_;
            this.addgold = _addgold_;
        }

        protected override void process()
        {
            UserManager.Response(this);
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
            // Wire order is addgem, addhonor, researchpoint, addgold, and unmarshal below reads
            // them back in exactly this sequence.
            _os_.marshal(this.addgem);
            _os_.marshal(this.addhonor);
            _os_.marshal(this.researchpoint);
            _os_.marshal(this.addgold);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.addgem = _os_.unmarshal_int();
            this.addhonor = _os_.unmarshal_int();
            this.researchpoint = _os_.unmarshal_int();
            this.addgold = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScVipLoginReward)
            {
                ScVipLoginReward reward = (ScVipLoginReward) _o1_;
                if (this.addgem != reward.addgem)
                {
                    return false;
                }
                if (this.addhonor != reward.addhonor)
                {
                    return false;
                }
                if (this.researchpoint != reward.researchpoint)
                {
                    return false;
                }
                if (this.addgold != reward.addgold)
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
            num += this.addgem;
            num += this.addhonor;
            num += this.researchpoint;
            // The hash sums all four fields: 10, 5, 0 and 200 hash to 215. Messages equal under
            // Equals share every field and so share the hash.
            return (num + this.addgold);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            builder.Append(this.addgem).Append(",");
            builder.Append(this.addhonor).Append(",");
            builder.Append(this.researchpoint).Append(",");
            builder.Append(this.addgold).Append(",");
            // With a comma after each value, that example prints as "(10,5,0,200,)".
            builder.Append(")");
            return builder.ToString();
        }

        public int CompareTo(ScVipLoginReward _o_)
        {
            int addgem = 0;
            if (_o_ == this)
            {
                return 0;
            }
            // Compares field by field, moving on only while the difference is 0. addgem 10 against
            // 12 returns -2 without looking further; if all four match, the final difference, 0,
            // is returned.
            addgem = this.addgem - _o_.addgem;
            if (addgem != 0)
            {
                return addgem;
            }
            addgem = this.addhonor - _o_.addhonor;
            if (addgem != 0)
            {
                return addgem;
            }
            addgem = this.researchpoint - _o_.researchpoint;
            if (addgem != 0)
            {
                return addgem;
            }
            addgem = this.addgold - _o_.addgold;
            if (addgem != 0)
            {
                return addgem;
            }
            return addgem;
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScVipLoginReward();
            }
        }
    }
}
