/*
 * Carries one actor number as a protocol message: marshal writes actorid to an OctetsStream and
 * unmarshal reads it back from the same position. The nested Factory builds an empty instance that
 * unmarshal can fill. Equality, hashing, ordering and the text form all rest on that single field.
 */
namespace com.syvanex.equip
{
    public class SetDefaultActor : xio.Protocol
    {
        /// <summary>
        /// getType returns this same number as a literal, so a change here must be repeated there
        /// by hand.
        /// </summary>
        public const int PROTOCOL_TYPE = 786447;

        public int actorid;

		
		public SetDefaultActor()
		{
		}
		public SetDefaultActor(int _actorid_)
		{
			this.actorid = _actorid_;
		}

		protected override void process()
		{
        }

		public override int getType()
		{
			return 786447;
		}

		public bool _validator_()
        {
            return true;
        }

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			// Only actorid is written, and unmarshal must read the same fields in the same order.
			_os_.marshal(this.actorid);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.actorid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.equip.SetDefaultActor)
			{
				global::com.syvanex.equip.SetDefaultActor _o_ = (global::com.syvanex.equip.SetDefaultActor)_o1_;
				if (this.actorid != _o_.actorid)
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
			// The hash is actorid itself, so actorid 12 hashes to 12.
			_h_ += this.actorid;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			// For actorid 7 the result is "(7,)", with a trailing comma before the closing
			// parenthesis.
			_sb_.Append(this.actorid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.equip.SetDefaultActor _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.actorid - _o_.actorid;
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
				return new global::com.syvanex.equip.SetDefaultActor();
			}
		}
    }
}
