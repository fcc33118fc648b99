/*
 * Carries two ints, partsid and number, as a message of type PROTOCOL_TYPE. marshal writes partsid
 * and then number, and unmarshal reads them back in that same order, which both methods must keep.
 * process is empty, so the class only holds data, and Factory creates a parameterless instance
 * with both fields at 0.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsSellParts : Protocol
	{
		public const int PROTOCOL_TYPE = 786489;

		public int partsid;
		public int number;

		public CsSellParts()
		{
		}

		public CsSellParts(int _partsid_, int _number_)
		{
			partsid=_partsid_;
			number=_number_;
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
			bool ret = true;
			return ret;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(partsid);
			_os_.marshal(number);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			partsid = _os_.unmarshal_int();
			number = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsSellParts)
			{
				CsSellParts _o_ = (CsSellParts)_o1_;
				if (partsid != _o_.partsid) return false;
				if (number != _o_.number) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is a sum, so (1,5) and (2,4) share hash 6, while Equals still compares both
			// fields.
			_h_ += partsid;
			_h_ += number;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			// The output has the form (partsid,number,), for example (7,3,).
			_out_.Append(partsid).Append(",");
			_out_.Append(number).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsSellParts _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// partsid decides the order, and number is compared only when the partsids match, so
			// (7,1) sorts before (7,3).
			_c_ = partsid - _o_.partsid;
			if (0 != _c_) return _c_;
			_c_ = number - _o_.number;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsSellParts();
			}
		}
	}
}
