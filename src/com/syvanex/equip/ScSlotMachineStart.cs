/*
 * Carries a multiple and a list of selected ids, and passes both to Strengthener.Start when
 * processed. marshal writes multiple, then a compact count and each id. unmarshal reads them back
 * in that order, so the list keeps its order. The instance from Factory starts with an empty list
 * that unmarshal appends to.
 */
using xio;
using System;

namespace com.syvanex.equip
{
	public class ScSlotMachineStart : Protocol
	{
		public const int PROTOCOL_TYPE = 786467;

		public int multiple;
		public System.Collections.Generic.List<int> selectids;

		public ScSlotMachineStart()
		{
			selectids = new System.Collections.Generic.List<int>();
		}

		public ScSlotMachineStart(int _multiple_, System.Collections.Generic.List<int> _selectids_)
		{
			multiple = _multiple_;
			selectids = _selectids_;
		}

		protected override void process()
		{
			// The list instance itself is handed to Start, so any changes made there are visible
			// through this message.
			Strengthener.Start(multiple, selectids);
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
			_os_.marshal(multiple);
			// The count prefix tells unmarshal how many ints follow; an empty list writes only
			// zero.
			_os_.compact_uint32(selectids.Count);
			foreach (int _v_ in selectids)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			multiple = _os_.unmarshal_int();
			{
				int _n_ = _os_.uncompact_uint32();
				// Loops exactly n times: n = 2 reads two ids and n = 0 reads none.
				while (--_n_ >= 0)
				{
					int _v_;
					_v_ = _os_.unmarshal_int();
					// Add appends, so the ids land in wire order after whatever the list already
					// holds.
					selectids.Add(_v_);
				}
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScSlotMachineStart)
			{
				ScSlotMachineStart _o_ = (ScSlotMachineStart)_o1_;
				if (multiple != _o_.multiple) return false;
				if (!selectids.Equals(_o_.selectids)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += multiple;
			_h_ += selectids.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(multiple).Append(",");
			_sb_.Append(selectids).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScSlotMachineStart();
			}

		}

	}

}
