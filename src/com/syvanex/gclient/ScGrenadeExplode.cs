/*
 * Carries a server notice that a grenade exploded and applies it on the client. Factory.Create
 * builds an empty message. unmarshal then fills it with the role id, the position, the grenade id,
 * the serial and a count-prefixed list of TargetDamage entries. process looks up the local
 * projectile by grenade id and serial, lets it explode if found, and always forwards the event and
 * the target list to ClientManager. marshal writes the same fields in the same order as unmarshal
 * reads them, so a change to one must be mirrored in the other.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;
    using xio;

    /// <summary>
    /// 
    ///  * 通知客户端手雷爆炸
    /// 
    ///  
    /// </summary>
    public class ScGrenadeExplode : Protocol
    {
        /// <summary>
        /// Type code that getType returns, used to tell this message apart from the others.
        /// </summary>
        public const int PROTOCOL_TYPE = 0x160076;
        public int roleid;
        public Vec3 pos;
        public int grenadeid;
        public int serial;
        /// <summary>
        /// unmarshal fills this through Add, so it must be non-null before decoding; the default
        /// constructor provides an empty list.
        /// </summary>
        public List<TargetDamage> targets;

        /// <summary>
        /// Allocates pos and targets because unmarshal writes into them in place rather than
        /// replacing them.
        /// </summary>
        public ScGrenadeExplode()
        {
            this.pos = new Vec3();
            this.targets = new List<TargetDamage>();
        }

        /// <summary>
        /// Stores targets as the caller's own list, so entries the caller adds or removes later
        /// show through in this message.
        /// </summary>
        public ScGrenadeExplode(int _roleid_, Vec3 _pos_, int _grenadeid_, int _serial_, List<TargetDamage> _targets_)
        {
            this.roleid = _roleid_;
            this.pos = _pos_;
            this.grenadeid = _grenadeid_;
            this.serial = _serial_;
            this.targets = _targets_;
        }

        public bool _validator_()
        {
            // Fails fast: pos is checked first, then each target in list order, and the first
            // invalid one returns false; an empty target list passes.
            if (!this.pos._validator_())
            {
                return false;
            }
            foreach (TargetDamage _v_ in this.targets)
            {
                if (!_v_._validator_())
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ is ScGrenadeExplode)
            {
                ScGrenadeExplode _o_ = (ScGrenadeExplode) _o1_;
                if (this.roleid != _o_.roleid)
                {
                    return false;
                }
                if (!this.pos.Equals(_o_.pos))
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
                if (!this.targets.Equals(_o_.targets))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Plain sum of the field hashes, e.g. roleid 3, grenadeid 7 and serial 2 add 12 on top
            // of the pos and targets hashes; swapping values between the int fields gives the same
            // hash.
            int _h_ = 0;
            _h_ += this.roleid;
            _h_ += this.pos.GetHashCode();
            _h_ += this.grenadeid;
            _h_ += this.serial;
            _h_ += this.targets.GetHashCode();
            return _h_;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.pos);
            _os_.marshal(this.grenadeid);
            _os_.marshal(this.serial);
            // The element count goes first as a compact unsigned integer, so unmarshal knows how
            // many TargetDamage entries follow.
            _os_.compact_uint32(this.targets.Count);
            foreach (TargetDamage _v_ in this.targets)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }

        protected override void process()
        {
            // Converted once and passed to both the projectile and ClientManager.
            Vector3 pos = BeanConverter.toVector3(this.pos);
            // The lookup needs both grenadeid and serial; a null result skips only the
            // projectile's own Explode call.
            AProjectile grenade = ProjectileLogger.Get(this.grenadeid, this.serial);
            if (grenade != null)
            {
                grenade.Explode(this.roleid, pos);
            }
            // Runs whether or not the projectile was found, so the role, ids, position and targets
            // are always passed on.
            ClientManager.GrenadeExplode(this.roleid, this.grenadeid, this.serial, pos, this.targets);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.pos.unmarshal(_os_);
            this.grenadeid = _os_.unmarshal_int();
            this.serial = _os_.unmarshal_int();
            // Reads the count written by marshal; each pass decodes one TargetDamage and appends
            // it, so a count of 0 leaves targets unchanged. Entries are added to the existing
            // list, which starts empty on a Factory-made instance.
            int size = _os_.uncompact_uint32();
            while (size > 0)
            {
                TargetDamage _v_ = new TargetDamage();
                _v_.unmarshal(_os_);
                this.targets.Add(_v_);
                size--;
            }
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.roleid).Append(",");
            _sb_.Append(this.pos).Append(",");
            _sb_.Append(this.grenadeid).Append(",");
            _sb_.Append(this.serial).Append(",");
            _sb_.Append(this.targets).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Supplies the empty instance that unmarshal then fills.
        /// </summary>
        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScGrenadeExplode();
            }
        }
    }
}
