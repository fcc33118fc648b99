/*
 * Carries three integers, times, position and pageindex, as one protocol message. marshal writes
 * them to an OctetsStream in that order, and unmarshal reads them back in the same order. process
 * then hands the filled message to UserManager.Response. The nested Factory supplies a blank
 * instance for the reader to fill before unmarshal runs, and the equality, hash, ordering and text
 * methods all walk the same three fields.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class ScMyRoleResearch : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 2752526;

        public int times;
        public int position;
        public int pageindex;

        public ScMyRoleResearch()
        {
        }

        public ScMyRoleResearch(int _times_, int _position_, int _pageindex_)
        {
            times = _times_;
            position = _position_;
            pageindex = _pageindex_;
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
            // Field order here must match unmarshal exactly, because the stream holds no field
            // names; swapping two lines would shift every value into the wrong field on the other
            // side.
            _os_.marshal(times);
            _os_.marshal(position);
            _os_.marshal(pageindex);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            times = _os_.unmarshal_int();
            position = _os_.unmarshal_int();
            pageindex = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            // A call with this same instance returns true at once; null or any other type fails
            // the is test and returns false.
            if (_o1_ == (object)this) return true;
            if (_o1_ is ScMyRoleResearch) {
                ScMyRoleResearch _o_ = (ScMyRoleResearch)_o1_;
                if (times != _o_.times) return false;
                if (position != _o_.position) return false;
                if (pageindex != _o_.pageindex) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += times;
            _h_ += position;
            _h_ += pageindex;
            return _h_;
        }

        public override string ToString()
        {
            // Fields are joined by commas and a comma is left before the closing bracket, so times
            // 2, position 5 and pageindex 1 give "(2,5,1,)".
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(times).Append(",");
            _sb_.Append(position).Append(",");
            _sb_.Append(pageindex).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(ScMyRoleResearch _o_)
        {
            if ((object)_o_ == (object)this) return 0;
            int _c_ = 0;
            // Fields are compared in declaration order and the first nonzero difference is
            // returned, so times 3 against times 5 gives -2 without position being looked at.
            _c_ = times - _o_.times;
            if (0 != _c_) return _c_;
            _c_ = position - _o_.position;
            if (0 != _c_) return _c_;
            _c_ = pageindex - _o_.pageindex;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public xio.Protocol Create()
            {
                return new ScMyRoleResearch();
            }
        }
    }
}
