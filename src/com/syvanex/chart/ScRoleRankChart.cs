/*
 * Holds one page of a chart, carrying the page count, the page index and a list of RoleRankInfo
 * entries as one protocol message. marshal writes the two integers, then the entry count, then
 * each entry in list order. unmarshal reads back in that same order and appends the entries to
 * data. process passes the message on to UserManager.Response. Factory returns the empty instance
 * that the reader fills.
 */
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class ScRoleRankChart : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 2752516;

        public int pages;
        public int pageindex;
        public LinkedList<RoleRankInfo> data;

        public ScRoleRankChart()
        {
            // The list starts empty so unmarshal has somewhere to append and the walking methods
            // do not meet null.
            data = new LinkedList<RoleRankInfo>();
        }

        public ScRoleRankChart(int _pages_, int _pageindex_, LinkedList<RoleRankInfo> _data_)
        {
            pages = _pages_;
            pageindex = _pageindex_;
            // The passed list itself is kept, with no copy made here.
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
            // Returns false at the first entry that fails its own check, and true when all pass or
            // the list is empty.
            foreach (RoleRankInfo _v_ in data) {
                if (!_v_._validator_()) return false;
            }
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(pages);
            _os_.marshal(pageindex);
            // The count precedes the entries so the reader can tell where the list ends; four
            // entries write 4 and then four entries.
            _os_.compact_uint32(data.Count);
            foreach (RoleRankInfo _v_ in data) {
                _os_.marshal((Marshal)_v_);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            pages = _os_.unmarshal_int();
            pageindex = _os_.unmarshal_int();
            {
                // Runs n times, with n taken from the stream, building and appending one
                // RoleRankInfo per pass, so the order on the wire becomes the list order.
                int n = _os_.uncompact_uint32();
                while (n-- > 0) {
                    RoleRankInfo _v_ = new RoleRankInfo();
                    _v_.unmarshal(_os_);
                    data.AddLast(_v_);
                }
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == (object)this) return true;
            if (_o1_ is ScRoleRankChart) {
                ScRoleRankChart _o_ = (ScRoleRankChart)_o1_;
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
                return new ScRoleRankChart();
            }
        }
    }
}
