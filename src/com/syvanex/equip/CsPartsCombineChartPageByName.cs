/*
 * Carries a single UTF-16 string, name, as a message of type PROTOCOL_TYPE. marshal writes the
 * string and unmarshal reads it back into the same field, while Factory supplies a blank instance.
 * process does nothing, so the class only holds data, and equality and hashing both rest on name
 * alone.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsPartsCombineChartPageByName : Protocol
	{
		public const int PROTOCOL_TYPE = 786505;

		public string name;

		public CsPartsCombineChartPageByName()
		{
			// Starting from string.Empty rather than null lets Equals, GetHashCode and ToString
			// call methods on name for a blank instance.
			name = string.Empty;
		}

		public CsPartsCombineChartPageByName(string _name_)
		{
			name=_name_;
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
			_os_.marshal(name, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			name = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsPartsCombineChartPageByName)
			{
				CsPartsCombineChartPageByName _o_ = (CsPartsCombineChartPageByName)_o1_;
				if (!name.Equals(_o_.name)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += name.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			// Only the length is printed, prefixed with T, so a name of "abc" yields (T3,).
			_out_.Append("T").Append(name.Length).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsPartsCombineChartPageByName();
			}
		}
	}
}
