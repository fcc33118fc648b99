/*
 * Carries a single result code and forwards it to Strengthener.FailRes when processed. The code
 * travels as one int. The class declares named values 1 and 2 for it, but marshal, unmarshal and
 * _validator_ do not check the code against them.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScSlotMachineFailRes : Protocol
	{
		public const int PROTOCOL_TYPE = 786472;

		public const int ERR_NORMB = 1;
		public const int ERR_CANNOTADD = 2;

		public int result;

		public ScSlotMachineFailRes()
		{
		}

		public ScSlotMachineFailRes(int _result_)
		{
			result = _result_;
		}

		protected override void process()
		{
			// The raw int is passed on, so any received value reaches FailRes, including values
			// outside the declared constants.
			Strengthener.FailRes(result);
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
			_os_.marshal(result);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScSlotMachineFailRes)
			{
				ScSlotMachineFailRes _o_ = (ScSlotMachineFailRes)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSlotMachineFailRes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Codes order numerically, so 2 against 1 gives 1.
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScSlotMachineFailRes();
			}

		}

	}

}
