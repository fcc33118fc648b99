/*
 * Carries a role name and four int ids: iconid, policeactorid, terristactorid and inviterid.
 * marshal writes the name first with the utf-16 encoding name and then the four ints, and
 * unmarshal reads them back in that order, so any new field needs the same position on both sides.
 * Its process does nothing, and ToString shows the name only as its length.
 */
using System;
using com.syvanex.io;
using System.Text;

namespace com.syvanex.login
{
    public class CsCreateRole : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1179652;
        public System.String name;
        public Int32 iconid;
        public Int32 policeactorid;
        public Int32 terristactorid;
        public Int32 inviterid;

        public CsCreateRole()
        {
            // Only name needs a default; the int fields start at 0.
            name = System.String.Empty;
        }

        public CsCreateRole(System.String _name_, Int32 _iconid_, Int32 _policeactorid_, Int32 _terristactorid_, Int32 _inviterid_)
        {
            this.name = _name_;
            this.iconid = _iconid_;
            this.policeactorid = _policeactorid_;
            this.terristactorid = _terristactorid_;
            this.inviterid = _inviterid_;
        }

        protected override void process()
        {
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
            // The string comes before the ints, so unmarshal must read it first; reading the ints
            // first would take bytes of the name as ids.
            _os_.marshal(name, "utf-16");
            _os_.marshal(iconid);
            _os_.marshal(policeactorid);
            _os_.marshal(terristactorid);
            _os_.marshal(inviterid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            name = _os_.unmarshal_String("utf-16");
            iconid = _os_.unmarshal_int();
            policeactorid = _os_.unmarshal_int();
            terristactorid = _os_.unmarshal_int();
            inviterid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is CsCreateRole)
            {
                CsCreateRole _o_ = (CsCreateRole)_o1_;
                // string.Equals compares ordinally and is case-sensitive, so names differing only
                // in case are not equal.
                if (!name.Equals(_o_.name)) return false;
                if (iconid != _o_.iconid) return false;
                if (policeactorid != _o_.policeactorid) return false;
                if (terristactorid != _o_.terristactorid) return false;
                if (inviterid != _o_.inviterid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            Int32 __h__ = 0;
            // The name's hash plus the four ids; e.g. ids 1, 2, 3 and 4 add 10 to the name's hash.
            __h__ += name.GetHashCode();
            __h__ += (int)iconid;
            __h__ += (int)policeactorid;
            __h__ += (int)terristactorid;
            __h__ += (int)inviterid;
            return __h__;
        }

        public override String ToString()
        {
            StringBuilder __sb__ = new StringBuilder();
            __sb__.Append("(");
            // Writes T followed by name.Length, e.g. T5 for a five-character name, instead of the
            // name itself.
            __sb__.Append("T").Append(name.Length).Append(",");
            __sb__.Append(iconid).Append(",");
            __sb__.Append(policeactorid).Append(",");
            __sb__.Append(terristactorid).Append(",");
            __sb__.Append(inviterid).Append(",");
            __sb__.Append(")");
            return __sb__.ToString();
        }

        public class Factory : IFactory
        {
            public Factory()
            {
            }

            public xio.Protocol Create()
            {
                return new CsCreateRole();
            }
        }

    }
}
