/*
 * Carries two ints, moneytype and multiple, as a message of type PROTOCOL_TYPE, with TYPE_RMB and
 * TYPE_HONOR as the named values for moneytype. marshal writes moneytype and then multiple, and
 * unmarshal reads them back in that order. process is empty, so the class only holds data, and
 * Factory creates a parameterless instance.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsSlotMachineStart : Protocol
	{
		public const int PROTOCOL_TYPE = 786466;

		/// <summary>
		/// A parameterless instance starts at 0, which equals TYPE_RMB, and _validator_ does not
		/// restrict the value.
		/// </summary>
		public int moneytype;
		public const int TYPE_RMB = 0;
		public const int TYPE_HONOR = 1;
		public int multiple;

		public CsSlotMachineStart()
		{
		}

		public CsSlotMachineStart(int _moneytype_, int _multiple_)
		{
			moneytype=_moneytype_;
			multiple=_multiple_;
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
			_os_.marshal(moneytype);
			_os_.marshal(multiple);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			moneytype = _os_.unmarshal_int();
			multiple = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsSlotMachineStart)
			{
				CsSlotMachineStart _o_ = (CsSlotMachineStart)_o1_;
				if (moneytype != _o_.moneytype) return false;
				if (multiple != _o_.multiple) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is a sum, so moneytype 1 with multiple 2 gives 3, the same as moneytype 0
			// with multiple 3.
			_h_ += moneytype;
			_h_ += multiple;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(moneytype).Append(",");
			_out_.Append(multiple).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsSlotMachineStart _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// moneytype decides first, so TYPE_RMB (0) sorts before TYPE_HONOR (1), and multiple
			// only breaks ties.
			_c_ = moneytype - _o_.moneytype;
			if (0 != _c_) return _c_;
			_c_ = multiple - _o_.multiple;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsSlotMachineStart();
			}
		}
	}
}
