/*
 * Carries one int, saletype, as a message of type PROTOCOL_TYPE, with TYPE_POOR and TYPE_RICH as
 * the two named values for it. marshal and unmarshal move saletype as a single int, and process is
 * empty, so the class only holds data. Equality, hashing, text and ordering all use saletype.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsSaleStudyPoint : Protocol
	{
		public const int PROTOCOL_TYPE = 786474;

		/// <summary>
		/// The named values are TYPE_POOR (1) and TYPE_RICH (2). A parameterless instance starts at
		/// 0, which is neither, and _validator_ accepts any value.
		/// </summary>
		public int saletype;
		public const int TYPE_POOR = 1;
		public const int TYPE_RICH = 2;

		public CsSaleStudyPoint()
		{
		}

		public CsSaleStudyPoint(int _saletype_)
		{
			saletype=_saletype_;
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
			_os_.marshal(saletype);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			saletype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsSaleStudyPoint)
			{
				CsSaleStudyPoint _o_ = (CsSaleStudyPoint)_o1_;
				if (saletype != _o_.saletype) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += saletype;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(saletype).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsSaleStudyPoint _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// TYPE_RICH against TYPE_POOR gives 2 - 1 = 1, so TYPE_RICH sorts after TYPE_POOR.
			_c_ = saletype - _o_.saletype;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsSaleStudyPoint();
			}
		}
	}
}
