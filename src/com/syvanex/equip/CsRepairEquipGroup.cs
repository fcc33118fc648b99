/*
 * Carries one int, id, as a message of type PROTOCOL_TYPE, and marshal writes it as an int that
 * unmarshal reads back. process is empty, so the class only holds data, and every comparison, hash
 * and string form uses id alone. Factory builds a parameterless instance, whose id stays at 0
 * until it is set.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsRepairEquipGroup : Protocol
	{
		public const int PROTOCOL_TYPE = 786442;

		public int id;

		public CsRepairEquipGroup()
		{
		}

		public CsRepairEquipGroup(int _id_)
		{
			id=_id_;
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
			_os_.marshal(id);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsRepairEquipGroup)
			{
				CsRepairEquipGroup _o_ = (CsRepairEquipGroup)_o1_;
				if (id != _o_.id) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash equals id, which keeps it consistent with Equals, since Equals compares
			// only id.
			_h_ += id;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(id).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsRepairEquipGroup _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The result is the difference of the two ids, so 10 against 7 gives 3.
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsRepairEquipGroup();
			}
		}
	}
}
