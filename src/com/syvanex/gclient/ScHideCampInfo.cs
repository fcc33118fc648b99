/*
 * Carries a list of ints named randid together with a role id, and passes the decoded message to
 * ClientManager.Response. On the wire the list comes first, as a compact count followed by that
 * many ints, and roleid follows it.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using xio;

    public class ScHideCampInfo : Protocol
    {
        public const int PROTOCOL_TYPE = 0x1600db;
        public List<int> randid;
        public int roleid;

        /// <summary>
        /// Allocates randid because unmarshal appends into it.
        /// </summary>
        public ScHideCampInfo()
        {
            this.randid = new List<int>();
        }

        /// <summary>
        /// Keeps the caller's list as it is, so later changes to that list show up in this message.
        /// </summary>
        public ScHideCampInfo(List<int> _randid_, int _roleid_)
        {
            this.randid = _randid_;
            this.roleid = _roleid_;
        }

        public bool _validator_()
        {
            return true;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScHideCampInfo)
            {
                ScHideCampInfo _o_ = (ScHideCampInfo) _o1_;
                if (!this.randid.Equals(_o_.randid))
                {
                    return false;
                }
                if (this.roleid != _o_.roleid)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.randid.GetHashCode();
            _h_ += this.roleid;
            return _h_;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // The count precedes the values: randid [4, 9] writes count 2, then 4, then 9, and
            // roleid last.
            _os_.compact_uint32(this.randid.Count);
            foreach (int _v_ in this.randid)
            {
                _os_.marshal(_v_);
            }
            _os_.marshal(this.roleid);
            return _os_;
        }

        protected override void process()
        {
            ClientManager.Response(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Loops once per counted value; a count of 0 reads no ints and goes straight to
            // roleid. Values are appended to the existing list.
            int size = _os_.uncompact_uint32();
            while (size > 0)
            {
                int _v_ = _os_.unmarshal_int();
                this.randid.Add(_v_);
                size--;
            }
            // Read after the list, matching marshal's order.
            this.roleid = _os_.unmarshal_int();
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.randid).Append(",");
            _sb_.Append(this.roleid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScHideCampInfo();
            }
        }
    }
}
