/*
 * Carries four integers, killnum, position, pageindex and reward, as one protocol message. marshal
 * writes them to an OctetsStream in declaration order, and unmarshal reads them back in that same
 * order. process then passes the message to UserManager.Response. Factory creates the empty
 * instance that unmarshal fills. Equals, GetHashCode, CompareTo and ToString all cover exactly
 * these four fields, so a new field has to be added to each of them as well as to both stream
 * methods.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class ScMyWeekKill : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 2752515;

        public int killnum;
        public int position;
        public int pageindex;
        public int reward;

        public ScMyWeekKill()
        {
        }

        public ScMyWeekKill(int _killnum_, int _position_, int _pageindex_, int _reward_)
        {
            killnum = _killnum_;
            position = _position_;
            pageindex = _pageindex_;
            reward = _reward_;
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
            // The write order is the wire layout; unmarshal depends on it value for value.
            _os_.marshal(killnum);
            _os_.marshal(position);
            _os_.marshal(pageindex);
            _os_.marshal(reward);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Each unmarshal_int takes the next integer written by marshal, so reward is read last
            // here just as it is written last there.
            killnum = _os_.unmarshal_int();
            position = _os_.unmarshal_int();
            pageindex = _os_.unmarshal_int();
            reward = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == (object)this) return true;
            if (_o1_ is ScMyWeekKill) {
                ScMyWeekKill _o_ = (ScMyWeekKill)_o1_;
                if (killnum != _o_.killnum) return false;
                if (position != _o_.position) return false;
                if (pageindex != _o_.pageindex) return false;
                if (reward != _o_.reward) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is the plain sum of the four fields, so equal messages hash alike; killnum
            // 10, position 2, pageindex 1 and reward 0 give 13.
            int _h_ = 0;
            _h_ += killnum;
            _h_ += position;
            _h_ += pageindex;
            _h_ += reward;
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(killnum).Append(",");
            _sb_.Append(position).Append(",");
            _sb_.Append(pageindex).Append(",");
            _sb_.Append(reward).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public int CompareTo(ScMyWeekKill _o_)
        {
            // Same instance gives 0 straight away; otherwise fields are compared in order, so with
            // equal killnum a position of 4 against 7 returns -3.
            if ((object)_o_ == (object)this) return 0;
            int _c_ = 0;
            _c_ = killnum - _o_.killnum;
            if (0 != _c_) return _c_;
            _c_ = position - _o_.position;
            if (0 != _c_) return _c_;
            _c_ = pageindex - _o_.pageindex;
            if (0 != _c_) return _c_;
            _c_ = reward - _o_.reward;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : IFactory
        {
            public xio.Protocol Create()
            {
                return new ScMyWeekKill();
            }
        }
    }
}
