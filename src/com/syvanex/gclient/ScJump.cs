/*
 * Applies a broadcast jump for a role, with its start position and speed vector. unmarshal fills
 * the two Vec3 values in place after the role id, mirroring marshal. process converts both to
 * Unity vectors and calls ClientManager.Jump while a live level exists.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System;
    using System.Text;
    using UnityEngine;
    using xio;

    /// <summary>
    /// 
    ///  * 广播执行跳
    /// 
    ///  
    /// </summary>
    public class ScJump : Protocol
    {
        public const int PROTOCOL_TYPE = 0x16009d;
        public int roleid;
        public Vec3 pos;
        public Vec3 speed;

        /// <summary>
        /// Allocates both vectors because unmarshal writes into them rather than creating new ones.
        /// </summary>
        public ScJump()
        {
            this.pos = new Vec3();
            this.speed = new Vec3();
        }

        public ScJump(int _roleid_, Vec3 _pos_, Vec3 _speed_)
        {
            this.roleid = _roleid_;
            this.pos = _pos_;
            this.speed = _speed_;
        }

        /// <summary>
        /// pos is checked before speed; either failing makes the whole message invalid.
        /// </summary>
        public bool _validator_()
        {
            if (!this.pos._validator_())
            {
                return false;
            }
            if (!this.speed._validator_())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// roleid decides first, then pos, then speed through Vec3.CompareTo; only a full tie
        /// returns 0.
        /// </summary>
        public int CompareTo(ScJump _o_)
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
            _c_ = this.pos.CompareTo(_o_.pos);
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.speed.CompareTo(_o_.speed);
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
            if (_o1_ is ScJump)
            {
                ScJump _o_ = (ScJump) _o1_;
                if (this.roleid != _o_.roleid)
                {
                    return false;
                }
                if (!this.pos.Equals(_o_.pos))
                {
                    return false;
                }
                if (!this.speed.Equals(_o_.speed))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Additive hash of roleid and both vector hashes, consistent with Equals, which compares
        /// the same three fields.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.roleid;
            _h_ += this.pos.GetHashCode();
            _h_ += this.speed.GetHashCode();
            return _h_;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.pos);
            _os_.marshal(this.speed);
            return _os_;
        }

        protected override void process()
        {
            // Jumps that arrive with no level, or after the level is disposed, are ignored.
            if ((Level.Instance != null) && !Level.Instance.disposed)
            {
                ClientManager.Jump(this.roleid, BeanConverter.toVector3(this.pos), BeanConverter.toVector3(this.speed));
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// roleid comes first, then pos, then speed, exactly as marshal writes them.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.pos.unmarshal(_os_);
            this.speed.unmarshal(_os_);
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.roleid).Append(",");
            _sb_.Append(this.pos).Append(",");
            _sb_.Append(this.speed).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScJump();
            }
        }
    }
}
