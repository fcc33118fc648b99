/*
 * Packs a room number and a buff number into a protocol message that marshal writes and unmarshal
 * reads as two ints, roomid first. The nested Factory yields a blank message that unmarshal can
 * fill. Equals, GetHashCode, ToString and CompareTo each look at both fields.
 */
namespace com.syvanex.fight
{
    public class CsAddBuff : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245272;

        public int roomid;
        public int buffid;
		
		public CsAddBuff()
		{
		}
		public CsAddBuff(int _roomid_, int _buffid_)
		{
			this.roomid = _roomid_;
			this.buffid = _buffid_;
		}

		protected override void process()
		{
        }

		public override int getType()
		{
			return 1245272;
		}

		public bool _validator_()
        {
            return true;
        }

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			// The wire order is roomid then buffid, and unmarshal reads them back in that order,
			// so the two methods must change together.
			_os_.marshal(this.roomid);
			_os_.marshal(this.buffid);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			this.buffid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsAddBuff)
			{
				global::com.syvanex.fight.CsAddBuff _o_ = (global::com.syvanex.fight.CsAddBuff)_o1_;
				if (this.roomid != _o_.roomid)
				{
					return false;
				}
				if (this.buffid != _o_.buffid)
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
			// The hash is the plain sum, so roomid 3 and buffid 5 give 8.
			_h_ += this.roomid;
			_h_ += this.buffid;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roomid).Append(",");
			_sb_.Append(this.buffid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsAddBuff _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Orders by roomid first and looks at buffid only on a tie; roomid 4 against roomid 1
			// returns 3.
			_c_ = this.roomid - _o_.roomid;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.buffid - _o_.buffid;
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
				return new global::com.syvanex.fight.CsAddBuff();
			}
		}
    }
}
