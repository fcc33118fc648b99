/*
 * Holds one page of a chart as a page count, a page index and a list of RoleResearchInfo entries,
 * sent as a single protocol message. marshal writes the two integers, then the entry count, then
 * the entries themselves. unmarshal reads them back in exactly that order and appends each entry
 * to data. process passes the message to UserManager.Response, and Factory creates the blank
 * instance that is filled first.
 */
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class ScRoleResearchChart : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 2752525;

        public int pages;
        public int pageindex;
        public LinkedList<RoleResearchInfo> data;

        public ScRoleResearchChart()
        {
            // The list must exist before unmarshal runs, because unmarshal only appends and never
            // creates it.
            data = new LinkedList<RoleResearchInfo>();
        }

        public ScRoleResearchChart(int _pages_, int _pageindex_, LinkedList<RoleResearchInfo> _data_)
        {
            pages = _pages_;
            pageindex = _pageindex_;
            // The same list object the caller passed is used from here on.
            data = _data_;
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
            // The page is valid only if every entry is; the loop exits at the first entry that
            // fails, and an empty page is valid.
            foreach (RoleResearchInfo _v_ in data) {
                if (!_v_._validator_()) return false;
            }
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(pages);
            _os_.marshal(pageindex);
            // The count is written ahead of the entries, so for five entries the reader sees 5 and
            // then decodes exactly five.
            _os_.compact_uint32(data.Count);
            foreach (RoleResearchInfo _v_ in data) {
                _os_.marshal((Marshal)_v_);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            pages = _os_.unmarshal_int();
            pageindex = _os_.unmarshal_int();
            {
                // Each of the n passes builds a fresh RoleResearchInfo, fills it from the stream
                // and appends it, so entries keep their sent order after any already in data.
                int n = _os_.uncompact_uint32();
                while (n-- > 0) {
                    RoleResearchInfo _v_ = new RoleResearchInfo();
                    _v_.unmarshal(_os_);
                    data.AddLast(_v_);
                }
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == (object)this) return true;
            if (_o1_ is ScRoleResearchChart) {
                ScRoleResearchChart _o_ = (ScRoleResearchChart)_o1_;
                if (pages != _o_.pages) return false;
                if (pageindex != _o_.pageindex) return false;
                if (!data.Equals(_o_.data)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += pages;
            _h_ += pageindex;
            _h_ += data.GetHashCode();
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(pages).Append(",");
            _sb_.Append(pageindex).Append(",");
            _sb_.Append(data).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public xio.Protocol Create()
            {
                return new ScRoleResearchChart();
            }
        }
    }
}
