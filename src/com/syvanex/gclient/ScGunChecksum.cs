/*
 * Carries configuration for one weapon: its id, a tex value and a resource string. The string
 * travels as UTF-16 on both write and read, and process passes the whole message to
 * ClientManager.Response.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System;
    using System.Text;
    using xio;

    /// <summary>
    /// 
    ///  * 枪械配置信息
    /// 
    ///  
    /// </summary>
    public class ScGunChecksum : Protocol
    {
        public const int PROTOCOL_TYPE = 0x1600b1;
        public int weaponid;
        public int tex;
        public string resource;

        /// <summary>
        /// Starts resource as a non-null string so that Equals, GetHashCode and ToString work
        /// before unmarshal runs.
        /// </summary>
        public ScGunChecksum()
        {
            this.resource = string.Empty;
        }

        public ScGunChecksum(int _weaponid_, int _tex_, string _resource_)
        {
            this.weaponid = _weaponid_;
            this.tex = _tex_;
            this.resource = _resource_;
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
            if (_o1_ is ScGunChecksum)
            {
                ScGunChecksum _o_ = (ScGunChecksum) _o1_;
                if (this.weaponid != _o_.weaponid)
                {
                    return false;
                }
                if (this.tex != _o_.tex)
                {
                    return false;
                }
                // string.Equals compares ordinally, so every character, including case, must
                // match.
                if (!this.resource.Equals(_o_.resource))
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
            _h_ += this.weaponid;
            _h_ += this.tex;
            _h_ += this.resource.GetHashCode();
            return _h_;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.weaponid);
            _os_.marshal(this.tex);
            // The encoding name must match the one unmarshal uses, or the text decodes wrongly.
            _os_.marshal(this.resource, "utf-16");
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
            this.weaponid = _os_.unmarshal_int();
            this.tex = _os_.unmarshal_int();
            // Replaces the resource string entirely, unlike the list-based messages that append.
            this.resource = _os_.unmarshal_String("utf-16");
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.weaponid).Append(",");
            _sb_.Append(this.tex).Append(",");
            // Prints only the length of resource with a T prefix, not its text: weaponid 5, tex 2
            // and a 3-character resource print as (5,2,T3,).
            _sb_.Append("T").Append(this.resource.Length).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScGunChecksum();
            }
        }
    }
}
