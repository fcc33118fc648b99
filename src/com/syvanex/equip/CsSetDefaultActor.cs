/*
 * Carries one int, actorid, as a message of type PROTOCOL_TYPE, which marshal writes and unmarshal
 * reads as a single int. process is empty, so the class only holds data, and equality, hashing,
 * text and ordering all use actorid. Factory builds a parameterless instance, leaving actorid at
 * 0.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsSetDefaultActor : Protocol
	{
		public const int PROTOCOL_TYPE = 786480;

		public int actorid;

		public CsSetDefaultActor()
		{
		}

		public CsSetDefaultActor(int _actorid_)
		{
			actorid=_actorid_;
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
			_os_.marshal(actorid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			actorid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsSetDefaultActor)
			{
				CsSetDefaultActor _o_ = (CsSetDefaultActor)_o1_;
				if (actorid != _o_.actorid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash equals actorid, which keeps it in step with Equals comparing only actorid.
			_h_ += actorid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			// The output has the form (actorid,), for example (8,).
			_out_.Append(actorid).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsSetDefaultActor _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The result is the difference of the two ids: 8 against 8 gives 0, and 8 against 10
			// gives -2.
			_c_ = actorid - _o_.actorid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsSetDefaultActor();
			}
		}
	}
}
