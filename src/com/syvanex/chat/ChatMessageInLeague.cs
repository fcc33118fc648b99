/*
 * Carries one chat line, the sender's roleid and the content text, as a protocol message with its
 * own PROTOCOL_TYPE. marshal writes roleid and then content encoded as utf-16, and unmarshal reads
 * both back in that order with the same encoding. process hands the message to
 * TalkManager.Response. Factory returns the empty instance that the reader fills.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chat
{
    public class ChatMessageInLeague : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 852003;

        public int roleid;
        public string content;

        public ChatMessageInLeague()
        {
            // Starting content as "" keeps the methods that call into it from meeting null on a
            // new instance.
            content = "";
        }

        public ChatMessageInLeague(int _roleid_, string _content_)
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
            // The encoding named here must match the one in unmarshal, and roleid must stay ahead
            // of content on both sides.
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
            // Null or another type returns false; otherwise roleid and the content text are both
            // compared by value.
            if (_o1_ == (object)this) return true;
            if (_o1_ is ChatMessageInLeague) {
                ChatMessageInLeague _o_ = (ChatMessageInLeague)_o1_;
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
            // Only the length of content is printed, after a "T"; roleid 3 with content "ok" gives
            // "(3,T2,)".
            _sb_.Append("T").Append(content.Length).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public xio.Protocol Create()
            {
                return new ChatMessageInLeague();
            }
        }
    }
}
