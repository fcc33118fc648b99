/*
 * Wraps one cup type in a protocol message: marshal writes cuptype as an int, unmarshal reads it
 * back, and the nested Factory supplies a blank instance for unmarshal to fill. Equals,
 * GetHashCode, ToString and CompareTo all come down to comparing or printing cuptype.
 */
namespace com.syvanex.fight
{
    public class CsChampionCupReady : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245290;

        public int cuptype;
		
		public CsChampionCupReady()
		{
		}
		public CsChampionCupReady(int _cuptype_)
		{
			this.cuptype = _cuptype_;
		}

		protected override void process()
		{
        }

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Always returns true, and cuptype is not range-checked.
		/// </summary>
		public bool _validator_()
        {
            return true;
        }

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			// The whole payload is this one int.
			_os_.marshal(this.cuptype);
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.cuptype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsChampionCupReady)
			{
				global::com.syvanex.fight.CsChampionCupReady _o_ = (global::com.syvanex.fight.CsChampionCupReady)_o1_;
				if (this.cuptype != _o_.cuptype)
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
			// cuptype is used directly as the hash, so cup type 2 hashes to 2.
			_h_ += this.cuptype;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.cuptype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsChampionCupReady _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Equal cup types give 0. Otherwise the sign of this.cuptype minus the other cuptype
			// sets the order, so 4 against 1 gives 3.
			_c_ = this.cuptype - _o_.cuptype;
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
				return new global::com.syvanex.fight.CsChampionCupReady();
			}
		}
    }
}
