/*
 * Carries a room number and an int flag named isindependence in a protocol message. marshal writes
 * roomid then isindependence, and unmarshal reads them back in that order. The Factory produces an
 * empty instance for unmarshal to fill, and Equals, GetHashCode, ToString and CompareTo all use
 * both fields.
 */
namespace com.syvanex.fight
{
    public class CsChangePveIndependenceStatus : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245288;

        public int roomid;
        /// <summary>
        /// Held as an int rather than a bool, so any int value is written and read unchanged, and
        /// nothing here restricts it to 0 or 1.
        /// </summary>
        public int isindependence;
		
		public CsChangePveIndependenceStatus()
		{
		}
		public CsChangePveIndependenceStatus(int _roomid_, int _isindependence_)
		{
			this.roomid = _roomid_;
			this.isindependence = _isindependence_;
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
			// The write order here and the read order in unmarshal must match field for field.
			_os_.marshal(this.roomid);
			_os_.marshal(this.isindependence);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.roomid = _os_.unmarshal_int();
			this.isindependence = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsChangePveIndependenceStatus)
			{
				global::com.syvanex.fight.CsChangePveIndependenceStatus _o_ = (global::com.syvanex.fight.CsChangePveIndependenceStatus)_o1_;
				if (this.roomid != _o_.roomid)
				{
					return false;
				}
				if (this.isindependence != _o_.isindependence)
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
			_h_ += this.roomid;
			// The hash is the sum, so roomid 10 and isindependence 1 give 11.
			_h_ += this.isindependence;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roomid).Append(",");
			_sb_.Append(this.isindependence).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsChangePveIndependenceStatus _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// roomid decides first and isindependence breaks ties, so (10, 0) against (10, 1)
			// returns -1.
			_c_ = this.roomid - _o_.roomid;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.isindependence - _o_.isindependence;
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
				return new global::com.syvanex.fight.CsChangePveIndependenceStatus();
			}
		}
    }
}
