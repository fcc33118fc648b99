/*
 * Applies a kill event made of five ints: roleid, killerid, weaponid, killtype and combokill. The
 * ints are decoded in marshal's order. process first passes them to ClientManager.Kill. Then, when
 * roleid is the local user's id, it records an analytics event named killed with weaponid,
 * killtype and combokill as string values. Equals, GetHashCode and CompareTo cover all five
 * fields.
 */
namespace com.syvanex.gclient
{
    using com.syvanex.io;
    using System.Collections.Generic;
    using System.Text;
    using xio;

    /// <summary>
    /// 
    ///  * Kill协议
    /// 
    ///  
    /// </summary>
    public class ScKill : Protocol
    {
        public const int PROTOCOL_TYPE = 0x16007c;
        public const int SHOOT_NORMAL = 1;
        public const int SHOOT_HEAD = 2;
        public const int Glass_Broken = 3;
        public const int SHOOT_SELFDESTROY = 4;
        public const int KNIFE_STRIKE = 5;
        public const int BOW_STRIKE = 6;
        public int roleid;
        public int killerid;
        public int weaponid;
        public int killtype;
        public int combokill;

        public ScKill()
        {
        }

        public ScKill(int _roleid_, int _killerid_, int _weaponid_, int _killtype_, int _combokill_)
        {
            this.roleid = _roleid_;
            this.killerid = _killerid_;
            this.weaponid = _weaponid_;
            this.killtype = _killtype_;
            this.combokill = _combokill_;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Lexicographic over the five ints in wire order; with the same roleid, killerid 8 against
        /// 3 gives 5.
        /// </summary>
        public int CompareTo(ScKill _o_)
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
            _c_ = this.killerid - _o_.killerid;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.weaponid - _o_.weaponid;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.killtype - _o_.killtype;
            if (_c_ != 0)
            {
                return _c_;
            }
            _c_ = this.combokill - _o_.combokill;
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
            if (_o1_ is ScKill)
            {
                ScKill _o_ = (ScKill) _o1_;
                if (this.roleid != _o_.roleid)
                {
                    return false;
                }
                if (this.killerid != _o_.killerid)
                {
                    return false;
                }
                if (this.weaponid != _o_.weaponid)
                {
                    return false;
                }
                if (this.killtype != _o_.killtype)
                {
                    return false;
                }
                if (this.combokill != _o_.combokill)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sum of the five ints, so equal kills always hash equally, though different kills with
        /// the same total also collide.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.roleid;
            _h_ += this.killerid;
            _h_ += this.weaponid;
            _h_ += this.killtype;
            _h_ += this.combokill;
            return _h_;
        }

        /// <summary>
        /// Five ints in declaration order form the whole payload; unmarshal must read them in the
        /// same order.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.killerid);
            _os_.marshal(this.weaponid);
            _os_.marshal(this.killtype);
            _os_.marshal(this.combokill);
            return _os_;
        }

        protected override void process()
        {
            // Runs for every kill, before the local-user check and whatever its outcome.
            ClientManager.Kill(this.roleid, this.killerid, this.weaponid, this.killtype, this.combokill);
            // Only kills whose roleid equals the local user's id are reported to analytics.
            if (this.roleid == UserManager.GetUserId())
            {
                string str = "killed";
                // Every value is stored as a string, e.g. killtype 2 becomes "2" and combokill 0
                // becomes "0".
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("weaponid", this.weaponid.ToString());
                dic.Add("killtype", this.killtype.ToString());
                dic.Add("combokill", this.combokill.ToString());
                TalkingDataGA.OnEvent(str, dic);
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Each read takes the next int, so the order must stay in step with marshal.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.killerid = _os_.unmarshal_int();
            this.weaponid = _os_.unmarshal_int();
            this.killtype = _os_.unmarshal_int();
            this.combokill = _os_.unmarshal_int();
            return _os_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.roleid).Append(",");
            _sb_.Append(this.killerid).Append(",");
            _sb_.Append(this.weaponid).Append(",");
            _sb_.Append(this.killtype).Append(",");
            _sb_.Append(this.combokill).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Supplies an instance with all five fields zero, ready for unmarshal.
        /// </summary>
        public class Factory : IFactory
        {
            public Protocol Create()
            {
                return new ScKill();
            }
        }
    }
}
