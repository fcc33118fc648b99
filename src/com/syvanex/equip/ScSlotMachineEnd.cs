/*
 * Carries one value, studypoint, and passes it to Strengthener.End when processed. Its wire form
 * is that single int, which unmarshal reads back into a Factory-created instance.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScSlotMachineEnd : Protocol
	{
		public const int PROTOCOL_TYPE = 786471;

		public int studypoint;

		public ScSlotMachineEnd()
		{
		}

		public ScSlotMachineEnd(int _studypoint_)
		{
			studypoint = _studypoint_;
		}

		protected override void process()
		{
			// Only the field is passed, not the message, so End sees just the number.
			Strengthener.End(studypoint);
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
			_os_.marshal(studypoint);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			studypoint = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScSlotMachineEnd)
			{
				ScSlotMachineEnd _o_ = (ScSlotMachineEnd)_o1_;
				if (studypoint != _o_.studypoint) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += studypoint;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// The value 12 prints as "(12,)".
			_sb_.Append(studypoint).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSlotMachineEnd _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the points, so 12 against 20 yields -8.
			_c_ = studypoint - _o_.studypoint;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScSlotMachineEnd();
			}

		}

	}

}
