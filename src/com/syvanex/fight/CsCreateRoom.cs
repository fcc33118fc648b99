/*
 * Sends one int, line, as a protocol message: marshal writes it, unmarshal reads it back, and the
 * Factory builds the empty instance that unmarshal reads into. Equals, GetHashCode, ToString and
 * CompareTo depend on line alone.
 */
namespace com.syvanex.fight
{
    public class CsCreateRoom : xio.Protocol
    {
        /// <summary>
        /// getType returns this value as a literal rather than through the constant, so the two
        /// must be kept equal by hand.
        /// </summary>
        public const int PROTOCOL_TYPE = 1245185;

        public int line;
		
		public CsCreateRoom()
		{
		}
		public CsCreateRoom(int _line_)
		{
			this.line = _line_;
		}

		protected override void process()
		{
        }

		public override int getType()
		{
			return 1245185;
		}

		public bool _validator_()
        {
            return true;
        }

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.line);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.line = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsCreateRoom)
			{
				global::com.syvanex.fight.CsCreateRoom _o_ = (global::com.syvanex.fight.CsCreateRoom)_o1_;
				if (this.line != _o_.line)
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
			_h_ += this.line;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.line).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsCreateRoom _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Returns line minus the other's line, so 2 against 3 gives -1.
			_c_ = this.line - _o_.line;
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
				return new global::com.syvanex.fight.CsCreateRoom();
			}
		}
    }
}
