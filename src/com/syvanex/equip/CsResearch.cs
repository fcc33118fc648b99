/*
 * Wraps one int, groupid, in a message of type PROTOCOL_TYPE. marshal writes it and unmarshal
 * reads it back from the same position. process is empty, so the class only carries the value, and
 * all equality, hashing, ordering and text output depend on groupid alone. Factory creates a
 * parameterless instance, so groupid starts at 0.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsResearch : Protocol
	{
		public const int PROTOCOL_TYPE = 786449;

		public int groupid;

		public CsResearch()
		{
		}

		public CsResearch(int _groupid_)
		{
			groupid=_groupid_;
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
			// No check is made here, so every groupid passes.
			bool ret = true;
			return ret;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(groupid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			groupid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsResearch)
			{
				CsResearch _o_ = (CsResearch)_o1_;
				if (groupid != _o_.groupid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += groupid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(groupid).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsResearch _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// groupid 20 against 15 gives 5, so the first sorts after the second.
			_c_ = groupid - _o_.groupid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsResearch();
			}
		}
	}
}
