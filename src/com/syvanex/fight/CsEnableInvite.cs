/*
 * Carries a role number, an int named enabled and a room number in a protocol message. marshal
 * writes them as three ints in that order, and unmarshal reads them back the same way. The Factory
 * supplies an empty instance for unmarshal to fill, and Equals, GetHashCode, ToString and
 * CompareTo all use the three fields.
 */
namespace com.syvanex.fight
{
    public class CsEnableInvite : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245213;

        public int roleid;
        /// <summary>
        /// Kept as an int, and nothing here restricts enabled to particular values.
        /// </summary>
        public int enabled;
        public int roomid;
		
		public CsEnableInvite()
		{
		}
		public CsEnableInvite(int _roleid_, int _enabled_, int _roomid_)
		{
			this.roleid = _roleid_;
			this.enabled = _enabled_;
			this.roomid = _roomid_;
		}

		protected override void process()
		{
        }

		public override int getType()
		{
			// This literal matches PROTOCOL_TYPE and must be kept in step with it by hand.
			return 1245213;
		}

		public bool _validator_()
        {
            return true;
        }

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			// The wire order is roleid, enabled, roomid, and unmarshal must read in the same
			// order.
			_os_.marshal(this.roleid);
			_os_.marshal(this.enabled);
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.enabled = _os_.unmarshal_int();
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsEnableInvite)
			{
				global::com.syvanex.fight.CsEnableInvite _o_ = (global::com.syvanex.fight.CsEnableInvite)_o1_;
				if (this.roleid != _o_.roleid)
				{
					return false;
				}
				if (this.enabled != _o_.enabled)
				{
					return false;
				}
				if (this.roomid != _o_.roomid)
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
			// The hash is the sum of all three, so roleid 7, enabled 1 and roomid 2 give 10.
			_h_ += this.roleid;
			_h_ += this.enabled;
			_h_ += this.roomid;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.enabled).Append(",");
			_sb_.Append(this.roomid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsEnableInvite _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Compares roleid, then enabled, then roomid, and stops at the first nonzero
			// difference, so (7, 1, 2) against (7, 0, 9) returns 1 from the enabled step.
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.enabled - _o_.enabled;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.roomid - _o_.roomid;
			if (0 != _c_)
			{
				return _c_;
			}
			return _c_;
		}
		public class Factory : global::com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new global::com.syvanex.fight.CsEnableInvite();
			}
		}
    }
}
