/*
 * Carries one room number in a protocol message: marshal writes roomid as an int and unmarshal
 * reads it back. The nested Factory builds the empty instance. Equals, GetHashCode, ToString and
 * CompareTo each use roomid alone.
 */
namespace com.syvanex.fight
{
    public class CsCancelWaitWatch : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245263;

        public int roomid;
		
		public CsCancelWaitWatch()
		{
		}
		public CsCancelWaitWatch(int _roomid_)
		{
			this.roomid = _roomid_;
		}

		protected override void process()
		{
        }

		public override int getType()
		{
			// Returns the PROTOCOL_TYPE constant, so the type code is kept in one place.
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
        {
            return true;
        }

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsCancelWaitWatch)
			{
				global::com.syvanex.fight.CsCancelWaitWatch _o_ = (global::com.syvanex.fight.CsCancelWaitWatch)_o1_;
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
			// The hash equals roomid, so room 40 hashes to 40.
			_h_ += this.roomid;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			// For roomid 40 this yields "(40,)".
			_sb_.Append(this.roomid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsCancelWaitWatch _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// The result is the difference of the two room numbers: 10 against 40 gives -30, and a
			// negative value means this one sorts first.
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
				return new global::com.syvanex.fight.CsCancelWaitWatch();
			}
		}
    }
}
