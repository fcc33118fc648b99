/*
 * Carries a chat line as one protocol message made of the sender's roleid and the content text.
 * marshal writes roleid and then content as utf-16, and unmarshal reads them back in that order
 * with the same encoding. process passes the result to TalkManager.Response. Factory creates the
 * empty instance that unmarshal fills.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chat
{
    public class ChatMessage : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 851969;

        public int roleid;
        public string content;

        public ChatMessage()
        {
            // content starts as "" rather than null, so Equals, GetHashCode and ToString can call
            // members on it before unmarshal runs.
            content = "";
        }

        public ChatMessage(int _roleid_, string _content_)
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
            // roleid goes first and content second; unmarshal must keep this order and the
            // "utf-16" encoding, or the text is decoded wrongly.
            _os_.marshal(roleid);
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
            // Same instance returns true; otherwise both roleid and the content text must match by
            // value.
            if (_o1_ == (object)this) return true;
            if (_o1_ is ChatMessage) {
                ChatMessage _o_ = (ChatMessage)_o1_;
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
            // Content shows only as "T" plus its length, so roleid 7 with content "hello" prints
            // "(7,T5,)".
            _sb_.Append("T").Append(content.Length).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public xio.Protocol Create()
            {
                return new ChatMessage();
            }
        }
    }
}
