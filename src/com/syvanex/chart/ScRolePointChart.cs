/*
 * Holds one page of a chart as a page count, a page index and a list of RolePointInfo entries,
 * sent as a single protocol message. marshal writes both integers, then the entry count via
 * compact_uint32, then every entry. unmarshal mirrors that order and adds the decoded entries to
 * the end of data. process then forwards the message to UserManager.Response. Factory builds the
 * empty instance that unmarshal fills.
 */
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class ScRolePointChart : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 2752528;

        public int pages;
        public int pageindex;
        public LinkedList<RolePointInfo> data;

        public ScRolePointChart()
        {
            // Creating the list here lets unmarshal add entries and lets the other methods iterate
            // without meeting a null list.
            data = new LinkedList<RolePointInfo>();
        }

        public ScRolePointChart(int _pages_, int _pageindex_, LinkedList<RolePointInfo> _data_)
        {
            pages = _pages_;
            pageindex = _pageindex_;
            // The list reference is kept as passed in, so the message and the caller share one
            // list.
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
            // Every entry must pass its own _validator_; the first failure returns false, and no
            // entries means true.
            foreach (RolePointInfo _v_ in data) {
                if (!_v_._validator_()) return false;
            }
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(pages);
            _os_.marshal(pageindex);
            // Writing the count first lets unmarshal size its loop; an empty list writes 0 and no
            // entries.
            _os_.compact_uint32(data.Count);
            foreach (RolePointInfo _v_ in data) {
                _os_.marshal((Marshal)_v_);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            pages = _os_.unmarshal_int();
            pageindex = _os_.unmarshal_int();
            {
                // n is the count written by marshal; each pass builds a blank RolePointInfo, fills
                // it from the stream and adds it at the end, keeping the sent order.
                int n = _os_.uncompact_uint32();
                while (n-- > 0) {
                    RolePointInfo _v_ = new RolePointInfo();
                    _v_.unmarshal(_os_);
                    data.AddLast(_v_);
                }
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == (object)this) return true;
            if (_o1_ is ScRolePointChart) {
                ScRolePointChart _o_ = (ScRolePointChart)_o1_;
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
                return new ScRolePointChart();
            }
        }
    }
}
