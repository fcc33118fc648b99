/*
 * Declares a protocol message that carries no fields, so its getType value is all that
 * distinguishes it. marshal and unmarshal leave the stream unchanged, and the Factory creates a
 * fresh instance.
 */
namespace com.syvanex.fight
{
    public class CsFightLottery : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245235;

		
		public CsFightLottery()
		{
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
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			return _os_;
		}

		/// <summary>
		/// With nothing to compare, any two CsFightLottery objects are equal, and the hash is fixed
		/// at 0 to match.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsFightLottery)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			// ToString always returns "()".
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(global::com.syvanex.fight.CsFightLottery _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			// There are no fields to order, so distinct instances always compare as 0.
			int _c_ = 0;
			return _c_;
		}
		public class Factory : global::com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new global::com.syvanex.fight.CsFightLottery();
			}
		}
    }
}
