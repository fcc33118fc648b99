/*
 * Carries a grenade throw from the server: the thrower's role id, the start position, the speed
 * vector, the grenade id and the serial. unmarshal reads these in the order marshal writes them,
 * and process passes the whole message to ClientManager.GrenadeThrow. The class also validates
 * both vectors and provides field-wise Equals, GetHashCode and an ordering through CompareTo.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System;
    using System.Text;
    using xio;

    /// <summary>
    /// 
    ///  * 客户端扔手雷
    /// 
    ///  
    /// </summary>
    public class ScGrenadeThrow : Protocol
    {
        public const int PROTOCOL_TYPE = 0x160074;
        public int roleid;
        public Vec3 pos;
        public Vec3 speed;
        public int grenadeid;
        public int serial;

        /// <summary>
        /// Allocates both vectors because unmarshal fills them in place.
        /// </summary>
        public ScGrenadeThrow()
        {
            this.pos = new Vec3();
            this.speed = new Vec3();
        }

        public ScGrenadeThrow(int _roleid_, Vec3 _pos_, Vec3 _speed_, int _grenadeid_, int _serial_)
        {
            this.roleid = _roleid_;
            this.pos = _pos_;
            this.speed = _speed_;
            this.grenadeid = _grenadeid_;
            this.serial = _serial_;
        }

        /// <summary>
        /// Valid only when both pos and speed pass their own checks; pos is checked first.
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
        /// Orders field by field in wire order and returns the first non-zero difference. For
        /// example, roleid 5 against 3 gives 2 without looking further, and serial decides only
        /// when roleid, both vectors and grenadeid tie. The same instance gives 0 at once.
        /// </summary>
        public int CompareTo(ScGrenadeThrow _o_)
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
            _c_ = this.grenadeid - _o_.grenadeid;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.serial - _o_.serial;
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
            if (_o1_ is ScGrenadeThrow)
            {
                ScGrenadeThrow _o_ = (ScGrenadeThrow) _o1_;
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
                if (this.grenadeid != _o_.grenadeid)
                {
                    return false;
                }
                if (this.serial != _o_.serial)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Additive hash: equal messages give equal sums, as Equals requires, but grenadeid 1 with
        /// serial 2 hashes the same as grenadeid 2 with serial 1.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.roleid;
            _h_ += this.pos.GetHashCode();
            _h_ += this.speed.GetHashCode();
            _h_ += this.grenadeid;
            _h_ += this.serial;
            return _h_;
        }

        /// <summary>
        /// This field order is the wire format; unmarshal reads in exactly this order.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.pos);
            _os_.marshal(this.speed);
            _os_.marshal(this.grenadeid);
            _os_.marshal(this.serial);
            return _os_;
        }

        protected override void process()
        {
            // Hands over the message itself rather than separate values, so no Vector3 conversion
            // happens here, unlike ScJump or ScGunDrop.
            ClientManager.GrenadeThrow(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Vectors are decoded into the existing pos and speed objects, so the default
        /// constructor's allocations are required.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.pos.unmarshal(_os_);
            this.speed.unmarshal(_os_);
            this.grenadeid = _os_.unmarshal_int();
            this.serial = _os_.unmarshal_int();
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.roleid).Append(",");
            _sb_.Append(this.pos).Append(",");
            _sb_.Append(this.speed).Append(",");
            _sb_.Append(this.grenadeid).Append(",");
            _sb_.Append(this.serial).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Supplies an empty instance with both vectors allocated, ready for unmarshal.
        /// </summary>
        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScGrenadeThrow();
            }
        }
    }
}
