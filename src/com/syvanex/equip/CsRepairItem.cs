/*
 * Holds one int, id, and sends it as a message of type PROTOCOL_TYPE. marshal and unmarshal write
 * and read it as a single int. process is empty, so nothing runs in it. Equals, GetHashCode,
 * ToString and CompareTo each look at id only, and Factory yields a new instance whose id is 0.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsRepairItem : Protocol
	{
		public const int PROTOCOL_TYPE = 786441;

		public int id;

		public CsRepairItem()
		{
		}

		public CsRepairItem(int _id_)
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
			if (_o1_ is CsRepairItem)
			{
				CsRepairItem _o_ = (CsRepairItem)_o1_;
				if (id != _o_.id) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += id;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			// The output has the form (id,), so id 12 prints as (12,).
			_out_.Append(id).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsRepairItem _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The sign gives the order: 4 against 4 gives 0, and 2 against 6 gives -4.
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsRepairItem();
			}
		}
	}
}
