/*
 * Carries a chosen id and a remaining count. When processed, it hands selectid and then
 * remaintimes to Strengthener.Extra. Both are plain ints, serialized selectid first, and Factory
 * provides the blank instance that unmarshal fills.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScSlotMachineAdd : Protocol
	{
		public const int PROTOCOL_TYPE = 786469;

		public int selectid;
		public int remaintimes;

		public ScSlotMachineAdd()
		{
		}

		public ScSlotMachineAdd(int _selectid_, int _remaintimes_)
		{
			selectid = _selectid_;
			remaintimes = _remaintimes_;
		}

		protected override void process()
		{
			// This is a positional call: selectid must stay first and remaintimes second to match
			// the parameters of Extra.
			Strengthener.Extra(selectid, remaintimes);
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
			_os_.marshal(selectid);
			_os_.marshal(remaintimes);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			selectid = _os_.unmarshal_int();
			remaintimes = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScSlotMachineAdd)
			{
				ScSlotMachineAdd _o_ = (ScSlotMachineAdd)_o1_;
				if (selectid != _o_.selectid) return false;
				if (remaintimes != _o_.remaintimes) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash is selectid plus remaintimes, so (3,2) gives 5.
			int _h_ = 0;
			_h_ += selectid;
			_h_ += remaintimes;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(selectid).Append(",");
			_sb_.Append(remaintimes).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSlotMachineAdd _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// selectid decides first; for (3,0) against (3,2) the tie falls to remaintimes and
			// gives -2.
			_c_ = selectid - _o_.selectid;
			if (0 != _c_) return _c_;
			_c_ = remaintimes - _o_.remaintimes;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScSlotMachineAdd();
			}

		}

	}

}
