/*
 * Carries a broadcast chat line as one protocol message, holding the text, the sender's roleid,
 * the name, viplevel, monthcard, icon and rank. marshal writes these fields in declaration order,
 * with both strings encoded as utf-16, and unmarshal reads them back in that same order with the
 * same encoding. process passes the decoded message to TalkManager.Response. Factory supplies the
 * blank instance that unmarshal fills first.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chat
{
    public class BroadcastMessage : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 851971;

        public string content;
        public int roleid;
        public string name;
        public int viplevel;
        public int monthcard;
        public int icon;
        public int rank;

        public BroadcastMessage()
        {
            // Both strings start empty, not null, so Equals, GetHashCode and ToString, which call
            // members on them, work on a fresh instance.
            content = "";
            name = "";
        }

        public BroadcastMessage(string _content_, int _roleid_, string _name_, int _viplevel_, int _monthcard_, int _icon_, int _rank_)
        {
            content = _content_;
            roleid = _roleid_;
            name = _name_;
            viplevel = _viplevel_;
            monthcard = _monthcard_;
            icon = _icon_;
            rank = _rank_;
        }

        protected override void process()
        {
            TalkManager.Response(this);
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
            // Both strings use the "utf-16" encoding here and in unmarshal; if the two sides
            // disagree on encoding or field order, every value read after the first string is
            // misplaced.
            _os_.marshal(content, "utf-16");
            _os_.marshal(roleid);
            _os_.marshal(name, "utf-16");
            _os_.marshal(viplevel);
            _os_.marshal(monthcard);
            _os_.marshal(icon);
            _os_.marshal(rank);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Read order mirrors marshal exactly: content, roleid, name, then the four integers.
            content = _os_.unmarshal_String("utf-16");
            roleid = _os_.unmarshal_int();
            name = _os_.unmarshal_String("utf-16");
            viplevel = _os_.unmarshal_int();
            monthcard = _os_.unmarshal_int();
            icon = _os_.unmarshal_int();
            rank = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == (object)this) return true;
            if (_o1_ is BroadcastMessage) {
                BroadcastMessage _o_ = (BroadcastMessage)_o1_;
                // Strings are compared by value and integers with !=; the first differing field
                // returns false.
                if (!content.Equals(_o_.content)) return false;
                if (roleid != _o_.roleid) return false;
                if (!name.Equals(_o_.name)) return false;
                if (viplevel != _o_.viplevel) return false;
                if (monthcard != _o_.monthcard) return false;
                if (icon != _o_.icon) return false;
                if (rank != _o_.rank) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            // The hash adds both strings' hashes to the five integers, so equal messages give
            // equal hashes.
            _h_ += content.GetHashCode();
            _h_ += roleid;
            _h_ += name.GetHashCode();
            _h_ += viplevel;
            _h_ += monthcard;
            _h_ += icon;
            _h_ += rank;
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // Strings are shown only as "T" plus their length, not their text, so content "hi"
            // appears as "T2".
            _sb_.Append("T").Append(content.Length).Append(",");
            _sb_.Append(roleid).Append(",");
            _sb_.Append("T").Append(name.Length).Append(",");
            _sb_.Append(viplevel).Append(",");
            _sb_.Append(monthcard).Append(",");
            _sb_.Append(icon).Append(",");
            _sb_.Append(rank).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public xio.Protocol Create()
            {
                return new BroadcastMessage();
            }
        }
    }
}
