/*
 * Carries one int, partsid, as a message of type PROTOCOL_TYPE, and marshal and unmarshal move it
 * as a single int. process is empty, so the class only holds data. Equals, GetHashCode, ToString
 * and CompareTo all use partsid alone, and Factory builds a parameterless instance whose partsid
 * starts at 0.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsPartsHecheng : Protocol
	{
		public const int PROTOCOL_TYPE = 786487;

		public int partsid;

		public CsPartsHecheng()
		{
		}

		public CsPartsHecheng(int _partsid_)
		{
			partsid=_partsid_;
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
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			partsid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsPartsHecheng)
			{
				CsPartsHecheng _o_ = (CsPartsHecheng)_o1_;
				if (partsid != _o_.partsid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is partsid itself, so partsid 42 hashes to 42, in step with Equals
			// comparing only partsid.
			_h_ += partsid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(partsid).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsPartsHecheng _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The result is negative when this partsid is smaller and positive when it is larger:
			// 5 against 9 gives -4.
			_c_ = partsid - _o_.partsid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsPartsHecheng();
			}
		}
	}
}
