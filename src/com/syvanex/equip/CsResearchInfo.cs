/*
 * Defines a message of type PROTOCOL_TYPE with no fields. marshal writes nothing and unmarshal
 * reads nothing, process does nothing, and Factory hands back a new empty instance.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsResearchInfo : Protocol
	{
		public const int PROTOCOL_TYPE = 786461;

		public CsResearchInfo()
		{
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
			// Nothing is added, so the message body is empty.
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsResearchInfo)
			{
				// Every CsResearchInfo equals every other because there is no state to differ, and
				// GetHashCode returning 0 and CompareTo returning 0 match this.
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsResearchInfo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsResearchInfo();
			}
		}
	}
}
