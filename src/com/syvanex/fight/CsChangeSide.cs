/*
 * Carries a side value and a room number in a protocol message, which marshal writes and unmarshal
 * reads as two ints, side first. The Factory creates an empty instance for unmarshal to fill.
 * Equality, hashing, ordering and the text form all involve both fields.
 */
namespace com.syvanex.fight
{
    public class CsChangeSide : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245199;

        /// <summary>
        /// Any int is accepted for side, and no set of values is checked here.
        /// </summary>
        public int side;
        public int roomid;
		
		public CsChangeSide()
		{
		}
		public CsChangeSide(int _side_, int _roomid_)
		{
			this.side = _side_;
			this.roomid = _roomid_;
		}

		protected override void process()
		{
        }

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
        {
            return true;
        }

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			// side is written before roomid, and unmarshal reads them back in that order.
			_os_.marshal(this.side);
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.side = _os_.unmarshal_int();
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsChangeSide)
			{
				global::com.syvanex.fight.CsChangeSide _o_ = (global::com.syvanex.fight.CsChangeSide)_o1_;
				if (this.side != _o_.side)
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
			// Because the fields are summed, side 1 with roomid 20 hashes to 21.
			_h_ += this.side;
			_h_ += this.roomid;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			// side 1 in room 20 prints as "(1,20,)".
			_sb_.Append(this.side).Append(",");
			_sb_.Append(this.roomid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsChangeSide _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Orders by side, then by roomid on a tie, so (1, 20) compared with (2, 5) gives -1.
			_c_ = this.side - _o_.side;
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
				return new global::com.syvanex.fight.CsChangeSide();
			}
		}
    }
}
