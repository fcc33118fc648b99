/*
 * Carries one page of a chart: the page index, the total page count and a linked list of
 * PartsCombineChartSimpleInfo entries. When processed, it passes itself to
 * PartCombinePanel.OnProcess. On the wire come the two ints, then a compact count, then each entry
 * as its own type marshals it. Validation asks each entry to validate itself, and unmarshal builds
 * fresh entries and appends them, so list order on the wire is kept.
 */
using System.Collections.Generic;

namespace com.syvanex.equip
{
    public class ScPartsCombineChartList : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786506;

        public int pageindex;
        public int totalpage;
        public LinkedList<PartsCombineChartSimpleInfo> combinelist;
        /// <summary>
        /// Allocating the list here lets unmarshal append to it straight away.
        /// </summary>
        public ScPartsCombineChartList() {
            this.combinelist = new LinkedList<PartsCombineChartSimpleInfo>();
        }
        public ScPartsCombineChartList(int _pageindex_,int _totalpage_,LinkedList<PartsCombineChartSimpleInfo> _combinelist_) { 
            this.pageindex = _pageindex_; 
            this.totalpage = _totalpage_; 
            this.combinelist = _combinelist_; 
        }

        protected override void process() { PartCombinePanel.OnProcess(this); }
        public override int getType() { return PROTOCOL_TYPE; }
        public bool _validator_() {
            // Stops at the first entry that fails, and an empty list counts as valid.
            foreach (PartsCombineChartSimpleInfo _v_ in this.combinelist)
                if (false == _v_._validator_()) return false;
            return true;
        }
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
            _os_.marshal(this.pageindex);
            _os_.marshal(this.totalpage);
            // For example, page 1 of 3 with two entries writes 1, 3, the count 2, and then both
            // entries in list order.
            _os_.compact_uint32(this.combinelist.Count);
            foreach (PartsCombineChartSimpleInfo _v_ in this.combinelist) {
                _os_.marshal(_v_);
            }
            return _os_;
        }
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
            this.pageindex = _os_.unmarshal_int();
            this.totalpage = _os_.unmarshal_int();
            // A count of 0 reads no entries. Each entry is constructed blank, filled from the
            // stream, then appended at the tail.
            for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                PartsCombineChartSimpleInfo _v_ = new PartsCombineChartSimpleInfo();
                _v_.unmarshal(_os_);
                this.combinelist.AddLast(_v_);
            }
            return _os_;
        }
        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ is ScPartsCombineChartList) {
                ScPartsCombineChartList _o_ = (ScPartsCombineChartList)_o1_;
                if (this.pageindex != _o_.pageindex) return false;
                if (this.totalpage != _o_.totalpage) return false;
                if (!this.combinelist.Equals(_o_.combinelist)) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            int __h__ = 0;
            __h__ += this.pageindex;
            __h__ += this.totalpage;
            __h__ += this.combinelist.GetHashCode();
            return __h__;
        }
        public override string ToString() {
            System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
            __sb__.Append("(");
            __sb__.Append(this.pageindex).Append(",");
            __sb__.Append(this.totalpage).Append(",");
            __sb__.Append(this.combinelist).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public Factory() { }
            public xio.Protocol Create() { return new ScPartsCombineChartList(); }
        };

    }
}
