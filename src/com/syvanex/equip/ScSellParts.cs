/*
 * Carries a parts id and a number, and routes itself to Strengthener.Response when processed. The
 * two ints are written and read partsid first, then number. CompareTo uses the same precedence.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScSellParts : Protocol
	{
		public const int PROTOCOL_TYPE = 786490;

		public int partsid;
		public int number;

		public ScSellParts()
		{
		}

		public ScSellParts(int _partsid_, int _number_)
		{
			partsid = _partsid_;
			number = _number_;
		}

		protected override void process()
		{
			// The whole message is handed over rather than single fields, so the receiver reads
			// partsid and number from it.
			Strengthener.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(partsid);
			_os_.marshal(number);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			partsid = _os_.unmarshal_int();
			number = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScSellParts)
			{
				ScSellParts _o_ = (ScSellParts)_o1_;
				if (partsid != _o_.partsid) return false;
				if (number != _o_.number) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Summing means (7,1) and (1,7) hash alike; Equals compares the fields separately, so
			// those two stay unequal.
			int _h_ = 0;
			_h_ += partsid;
			_h_ += number;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(partsid).Append(",");
			_sb_.Append(number).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSellParts _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// partsid decides first and number matters only on a tie, so (7,1) against (7,4) gives
			// -3.
			_c_ = partsid - _o_.partsid;
			if (0 != _c_) return _c_;
			_c_ = number - _o_.number;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScSellParts();
			}

		}

	}

}
