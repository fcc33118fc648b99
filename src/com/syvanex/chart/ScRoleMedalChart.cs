/*
 * Holds one page of a chart as the page count, the current page index and a list of RoleMedalInfo
 * entries, sent as a single protocol message. marshal writes the two integers, then the entry
 * count, then each entry. unmarshal reads them back in the same order and appends each entry to
 * data. process passes the result to UserManager.Response. Factory returns an instance whose list
 * is already created, which unmarshal needs before it can append.
 */
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class ScRoleMedalChart : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 2752522;

        public int pages;
        public int pageindex;
        public LinkedList<RoleMedalInfo> data;

        public ScRoleMedalChart()
        {
            // The list is created here so unmarshal can append to it and _validator_, marshal and
            // ToString can walk it on a fresh instance.
            data = new LinkedList<RoleMedalInfo>();
        }

        public ScRoleMedalChart(int _pages_, int _pageindex_, LinkedList<RoleMedalInfo> _data_)
        {
            pages = _pages_;
            pageindex = _pageindex_;
            // The caller's list is stored as given, so changes the caller makes to it afterwards
            // appear in what marshal writes.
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
            // Stops at the first entry whose own check fails; an empty list passes.
            foreach (RoleMedalInfo _v_ in data) {
                if (!_v_._validator_()) return false;
            }
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(pages);
            _os_.marshal(pageindex);
            // The count goes before the entries so the reader knows how many follow; three entries
            // write 3 and then three encoded entries.
            _os_.compact_uint32(data.Count);
            foreach (RoleMedalInfo _v_ in data) {
                _os_.marshal((Marshal)_v_);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            pages = _os_.unmarshal_int();
            pageindex = _os_.unmarshal_int();
            {
                // The loop runs once per counted entry, three passes for n = 3. Each entry is
                // appended after whatever data already holds, so data should start empty, as it
                // does on a Factory-made instance.
                int n = _os_.uncompact_uint32();
                while (n-- > 0) {
                    RoleMedalInfo _v_ = new RoleMedalInfo();
                    _v_.unmarshal(_os_);
                    data.AddLast(_v_);
                }
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == (object)this) return true;
            if (_o1_ is ScRoleMedalChart) {
                ScRoleMedalChart _o_ = (ScRoleMedalChart)_o1_;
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
                return new ScRoleMedalChart();
            }
        }
    }
}
