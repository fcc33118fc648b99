/*
 * Sends a status value and a room number as one protocol message, which marshal writes and
 * unmarshal reads as two ints in that order. The Factory supplies an empty instance for unmarshal
 * to fill. Equality, hash, text form and ordering all use status and roomid.
 */
namespace com.syvanex.fight
{
    public class CsAutoFire : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245289;

        /// <summary>
        /// Two status codes, 0 and 1, are declared beside status, but nothing in this class checks
        /// status against them.
        /// </summary>
        public const int ON_FIRE = 0;
        public const int OFF_FIRE = 1;
        public int status;
        public int roomid;
		
		public CsAutoFire()
		{
		}
		public CsAutoFire(int _status_, int _roomid_)
		{
			this.status = _status_;
			this.roomid = _roomid_;
		}

		protected override void process()
		{
        }

		public override int getType()
		{
			return 1245289;
		}

		public bool _validator_()
        {
            return true;
        }

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			// status is written before roomid, and unmarshal must keep the same order or the two
			// values swap.
			_os_.marshal(this.status);
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.status = _os_.unmarshal_int();
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsAutoFire)
			{
				global::com.syvanex.fight.CsAutoFire _o_ = (global::com.syvanex.fight.CsAutoFire)_o1_;
				if (this.status != _o_.status)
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
			_h_ += this.status;
			_h_ += this.roomid;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.status).Append(",");
			_sb_.Append(this.roomid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsAutoFire _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Compares status first and roomid only when status ties, so (0, 9) sorts before (1,
			// 2) because 0 minus 1 is -1.
			_c_ = this.status - _o_.status;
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
				return new global::com.syvanex.fight.CsAutoFire();
			}
		}
    }
}
