/*
 * Carries one chat line, the sender's roleid and the content text, as a protocol message
 * identified by its own PROTOCOL_TYPE. marshal writes roleid followed by content encoded as
 * utf-16, and unmarshal reads them back in that same order. process then passes the message to
 * TalkManager.Response. Factory gives the blank instance that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chat
{
    public class ChatMessageInSociety : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 851997;

        public int roleid;
        public string content;

        public ChatMessageInSociety()
        {
            // content is set to "" so Equals, GetHashCode and ToString do not meet null on an
            // instance not yet filled.
            content = "";
        }

        public ChatMessageInSociety(int _roleid_, string _content_)
        {
            roleid = _roleid_;
            content = _content_;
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
            _os_.marshal(roleid);
            // Field order and the "utf-16" encoding must stay the same as in unmarshal, or the
            // reader misreads the text.
            _os_.marshal(content, "utf-16");
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            content = _os_.unmarshal_String("utf-16");
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            // A match needs the same roleid and equal content text; any other type, or null,
            // returns false.
            if (_o1_ == (object)this) return true;
            if (_o1_ is ChatMessageInSociety) {
                ChatMessageInSociety _o_ = (ChatMessageInSociety)_o1_;
                if (roleid != _o_.roleid) return false;
                if (!content.Equals(_o_.content)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += roleid;
            _h_ += content.GetHashCode();
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            // The text itself is not printed, only "T" and its length, so roleid 4 with content
            // "abc" prints "(4,T3,)".
            _sb_.Append("T").Append(content.Length).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public xio.Protocol Create()
            {
                return new ChatMessageInSociety();
            }
        }
    }
}
