/*
 * Applies a broadcast weapon change for a role: the slot position, the gun id and three bullet
 * counts. Six ints go over the wire in a fixed order shared by marshal and unmarshal. process
 * forwards them to ClientManager.GunChange only while a level exists and is not disposed, so a
 * change arriving outside a level is dropped. Equals, GetHashCode and CompareTo all cover the same
 * six fields.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System.Text;
    using UnityEngine;
    using xio;

    /// <summary>
    /// 
    ///  * 广播换枪信息
    /// 
    ///  
    /// </summary>
    public class ScGunChange : Protocol
    {
        public const int PROTOCOL_TYPE = 0x16008d;
        public int roleid;
        public int weaponpos;
        public int gunid;
        public int bulletnum;
        public int sumbulletnum;
        public int maxbulletnum;

        /// <summary>
        /// Nothing needs allocating: all six fields are ints that unmarshal overwrites.
        /// </summary>
        public ScGunChange()
        {
        }

        public ScGunChange(int _roleid_, int _weaponpos_, int _gunid_, int _bulletnum_, int _sumbulletnum_, int _maxbulletnum_)
        {
            this.roleid = _roleid_;
            this.weaponpos = _weaponpos_;
            this.gunid = _gunid_;
            this.bulletnum = _bulletnum_;
            this.sumbulletnum = _sumbulletnum_;
            this.maxbulletnum = _maxbulletnum_;
        }

        /// <summary>
        /// Always true, because no field holds a nested value with its own check.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Lexicographic order over roleid, weaponpos, gunid, bulletnum, sumbulletnum and
        /// maxbulletnum. For example, two changes for role 4 with weaponpos 1 and 2 compare as -1,
        /// and gunid is never read.
        /// </summary>
        public int CompareTo(ScGunChange _o_)
        {
            if (_o_ == this)
            {
                return 0;
            }
            int _c_ = 0;
            _c_ = this.roleid - _o_.roleid;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.weaponpos - _o_.weaponpos;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.gunid - _o_.gunid;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.bulletnum - _o_.bulletnum;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.sumbulletnum - _o_.sumbulletnum;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.maxbulletnum - _o_.maxbulletnum;
            if (_c_ != 0)
            {
                return _c_;
            }
            return _c_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScGunChange)
            {
                ScGunChange _o_ = (ScGunChange) _o1_;
                if (this.roleid != _o_.roleid)
                {
                    return false;
                }
                if (this.weaponpos != _o_.weaponpos)
                {
                    return false;
                }
                if (this.gunid != _o_.gunid)
                {
                    return false;
                }
                if (this.bulletnum != _o_.bulletnum)
                {
                    return false;
                }
                if (this.sumbulletnum != _o_.sumbulletnum)
                {
                    return false;
                }
                if (this.maxbulletnum != _o_.maxbulletnum)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sum of the six ints: bulletnum 30 with sumbulletnum 90 hashes like bulletnum 90 with
        /// sumbulletnum 30, which Equals still tells apart.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.roleid;
            _h_ += this.weaponpos;
            _h_ += this.gunid;
            _h_ += this.bulletnum;
            _h_ += this.sumbulletnum;
            _h_ += this.maxbulletnum;
            return _h_;
        }

        /// <summary>
        /// Each int is written in declaration order; adding a field here without the matching read
        /// in unmarshal shifts every later value on decode.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.weaponpos);
            _os_.marshal(this.gunid);
            _os_.marshal(this.bulletnum);
            _os_.marshal(this.sumbulletnum);
            _os_.marshal(this.maxbulletnum);
            return _os_;
        }

        protected override void process()
        {
            // Guards against a message arriving before a level is loaded or after it is torn down;
            // nothing is queued, and the message is simply not applied.
            if ((Level.Instance != null) && !Level.Instance.disposed)
            {
                ClientManager.GunChange(this.roleid, this.weaponpos, this.gunid, this.bulletnum, this.sumbulletnum, this.maxbulletnum);
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Reads the six ints in exactly marshal's order; each read consumes the next int from the
        /// stream.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.weaponpos = _os_.unmarshal_int();
            this.gunid = _os_.unmarshal_int();
            this.bulletnum = _os_.unmarshal_int();
            this.sumbulletnum = _os_.unmarshal_int();
            this.maxbulletnum = _os_.unmarshal_int();
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.roleid).Append(",");
            _sb_.Append(this.weaponpos).Append(",");
            _sb_.Append(this.gunid).Append(",");
            _sb_.Append(this.bulletnum).Append(",");
            _sb_.Append(this.sumbulletnum).Append(",");
            _sb_.Append(this.maxbulletnum).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Supplies an empty instance whose fields are all zero until unmarshal runs.
        /// </summary>
        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScGunChange();
            }
        }
    }
}
