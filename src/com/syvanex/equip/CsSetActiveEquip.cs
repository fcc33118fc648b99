/*
 * Carries one int, activeindex, as a message of type PROTOCOL_TYPE, and marshal and unmarshal
 * write and read it as a single int. process is empty, so the class only holds data. Equals,
 * GetHashCode, ToString and CompareTo use activeindex alone, and Factory returns a parameterless
 * instance whose activeindex is 0.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsSetActiveEquip : Protocol
	{
		public const int PROTOCOL_TYPE = 786434;

		public int activeindex;

		public CsSetActiveEquip()
		{
		}

		public CsSetActiveEquip(int _activeindex_)
		{
			activeindex=_activeindex_;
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
			// Any activeindex passes, negative values included, because no range is checked here.
			bool ret = true;
			return ret;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(activeindex);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			activeindex = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsSetActiveEquip)
			{
				CsSetActiveEquip _o_ = (CsSetActiveEquip)_o1_;
				if (activeindex != _o_.activeindex) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is activeindex itself, so equal instances always hash equally.
			_h_ += activeindex;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(activeindex).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsSetActiveEquip _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Index 1 against index 3 gives -2, which places the first before the second.
			_c_ = activeindex - _o_.activeindex;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsSetActiveEquip();
			}
		}
	}
}
