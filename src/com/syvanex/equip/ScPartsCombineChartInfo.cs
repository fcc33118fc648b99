/*
 * Carries two ints, mypage and myrank, written and read in that order. On processing it passes
 * itself to PartCombinePanel.OnProcess, the same handler the chart list and empty chart messages
 * use. Equality, hashing, ordering and the text form all use both fields.
 */
namespace com.syvanex.equip
{
    public class ScPartsCombineChartInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786507;

        public int mypage;
        public int myrank;
        /// <summary>
        /// Both fields stay 0 until unmarshal or the other constructor sets them.
        /// </summary>
        public ScPartsCombineChartInfo() { }
        public ScPartsCombineChartInfo(int _mypage_,int _myrank_)
        {
            this.mypage = _mypage_; 
            this.myrank = _myrank_;
        }

        protected override void process()
        {
            PartCombinePanel.OnProcess(this);
        }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_()
        {
            return true;
        }
        /// <summary>
        /// The stream carries no field names, so mypage must stay first in both marshal and
        /// unmarshal.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(this.mypage);
            _os_.marshal(this.myrank);
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            this.mypage = _os_.unmarshal_int();
            this.myrank = _os_.unmarshal_int();
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScPartsCombineChartInfo)
            {
                ScPartsCombineChartInfo _o_ = (ScPartsCombineChartInfo)_o1_;
                if (this.mypage != _o_.mypage) return false;
                if (this.myrank != _o_.myrank) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            // Sum of the fields: page 2 with rank 15 gives 17.
            int __h__ = 0;
            __h__ += this.mypage;
            __h__ += this.myrank;
            return __h__;
        }
        public override string ToString()
        {
            // Yields text such as (2,15,).
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            __sb__.Append(this.mypage).Append(",");
            __sb__.Append(this.myrank).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }
        /// <summary>
        /// Orders by mypage, then myrank, returning the difference of the first pair that differs:
        /// (2,15) against (2,9) returns 6.
        /// </summary>
        public int CompareTo(ScPartsCombineChartInfo _o_)
        {
            if (_o_ == this) return 0;
            int __ret__ = 0;
            __ret__ = this.mypage - _o_.mypage;
            if (0 != __ret__) return __ret__;
            __ret__ = this.myrank - _o_.myrank;
            if (0 != __ret__) return __ret__;
            return __ret__;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScPartsCombineChartInfo(); }
        };

    }
}
