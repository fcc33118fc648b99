/*
 * Applies a server notice that a role dropped a gun into the world, with a drop id, the gun id, a
 * timeout and the position. Fields are decoded in the order they are encoded. process converts the
 * position to a Unity Vector3 and calls the current level's GunDrop, but only when a level exists
 * and is not disposed. Equality, hashing and CompareTo all use the five fields.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System;
    using System.Text;
    using UnityEngine;
    using xio;

    public class ScGunDrop : Protocol
    {
        public const int PROTOCOL_TYPE = 0x160089;
        public int roleid;
        public int dropid;
        public int gunid;
        public int timeout;
        public Vec3 pos;

        /// <summary>
        /// pos must exist before unmarshal, which fills it in place.
        /// </summary>
        public ScGunDrop()
        {
            this.pos = new Vec3();
        }

        public ScGunDrop(int _roleid_, int _dropid_, int _gunid_, int _timeout_, Vec3 _pos_)
        {
            this.roleid = _roleid_;
            this.dropid = _dropid_;
            this.gunid = _gunid_;
            this.timeout = _timeout_;
            this.pos = _pos_;
        }

        /// <summary>
        /// Only pos can fail; the four int fields are accepted as they are.
        /// </summary>
        public bool _validator_()
        {
            if (!this.pos._validator_())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares roleid, dropid, gunid, timeout, then pos, stopping at the first difference;
        /// with equal roleid, dropid 10 against 12 gives -2.
        /// </summary>
        public int CompareTo(ScGunDrop _o_)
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
            _c_ = this.dropid - _o_.dropid;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.gunid - _o_.gunid;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.timeout - _o_.timeout;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.pos.CompareTo(_o_.pos);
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
            if (_o1_ is ScGunDrop)
            {
                ScGunDrop _o_ = (ScGunDrop) _o1_;
                if (this.roleid != _o_.roleid)
                {
                    return false;
                }
                if (this.dropid != _o_.dropid)
                {
                    return false;
                }
                if (this.gunid != _o_.gunid)
                {
                    return false;
                }
                if (this.timeout != _o_.timeout)
                {
                    return false;
                }
                if (!this.pos.Equals(_o_.pos))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Additive hash over all five fields, consistent with Equals: equal drops give equal sums.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.roleid;
            _h_ += this.dropid;
            _h_ += this.gunid;
            _h_ += this.timeout;
            _h_ += this.pos.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// pos is written last; unmarshal must read the four ints before decoding it.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.dropid);
            _os_.marshal(this.gunid);
            _os_.marshal(this.timeout);
            _os_.marshal(this.pos);
            return _os_;
        }

        protected override void process()
        {
            // Reads the singleton once, so the null check, the disposed check and the call all use
            // the same instance.
            Level level = Level.Instance;
            if ((level != null) && !level.disposed)
            {
                // Argument order differs from field order: the converted position comes before
                // timeout in this call.
                level.GunDrop(this.roleid, this.dropid, this.gunid, BeanConverter.toVector3(this.pos), this.timeout, true);
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.dropid = _os_.unmarshal_int();
            this.gunid = _os_.unmarshal_int();
            this.timeout = _os_.unmarshal_int();
            this.pos.unmarshal(_os_);
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.roleid).Append(",");
            _sb_.Append(this.dropid).Append(",");
            _sb_.Append(this.gunid).Append(",");
            _sb_.Append(this.timeout).Append(",");
            _sb_.Append(this.pos).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScGunDrop();
            }
        }
    }
}
