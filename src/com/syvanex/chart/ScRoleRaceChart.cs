/*
 * Holds one page of a chart, with the page count, the page index and a list of RoleRaceInfo
 * entries, as one protocol message. marshal writes the two integers, the entry count and then each
 * entry. unmarshal reads all of these back in the same order, appending to data. process hands the
 * filled message to UserManager.Response. Factory creates the instance whose ready-made empty list
 * unmarshal fills.
 */
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class ScRoleRaceChart : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 2752531;

        public int pages;
        public int pageindex;
        public LinkedList<RoleRaceInfo> data;

        public ScRoleRaceChart()
        {
            // unmarshal appends to this list and does not create one itself, so the list has to
            // exist before unmarshal runs.
            data = new LinkedList<RoleRaceInfo>();
        }

        public ScRoleRaceChart(int _pages_, int _pageindex_, LinkedList<RoleRaceInfo> _data_)
        {
            pages = _pages_;
            pageindex = _pageindex_;
            // Stored by reference, so the caller and this message see the same entries.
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
            // An empty list is valid; otherwise the first entry that fails its own check makes the
            // whole page fail.
            foreach (RoleRaceInfo _v_ in data) {
                if (!_v_._validator_()) return false;
            }
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(pages);
            _os_.marshal(pageindex);
            // The count written here is what unmarshal reads back as n; two entries write 2
            // followed by both entries in list order.
            _os_.compact_uint32(data.Count);
            foreach (RoleRaceInfo _v_ in data) {
                _os_.marshal((Marshal)_v_);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            pages = _os_.unmarshal_int();
            pageindex = _os_.unmarshal_int();
            {
                // Entries are added after any already present, so reading into a used instance
                // would keep its old entries ahead of the new ones.
                int n = _os_.uncompact_uint32();
                while (n-- > 0) {
                    RoleRaceInfo _v_ = new RoleRaceInfo();
                    _v_.unmarshal(_os_);
                    data.AddLast(_v_);
                }
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == (object)this) return true;
            if (_o1_ is ScRoleRaceChart) {
                ScRoleRaceChart _o_ = (ScRoleRaceChart)_o1_;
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
                return new ScRoleRaceChart();
            }
        }
    }
}
