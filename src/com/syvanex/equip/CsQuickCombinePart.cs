/*
 * Carries two ints, gunid and pos, as a message of type PROTOCOL_TYPE. marshal writes them in that
 * order and unmarshal reads them back in the same order, so the two methods must stay in step.
 * process is empty, so the class only holds data, and Factory creates a parameterless instance
 * with both fields at 0.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsQuickCombinePart : Protocol
	{
		public const int PROTOCOL_TYPE = 786509;

		public int gunid;
		public int pos;

		public CsQuickCombinePart()
		{
		}

		public CsQuickCombinePart(int _gunid_, int _pos_)
		{
			gunid=_gunid_;
			pos=_pos_;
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
			// gunid goes first, and swapping it with pos here alone would make the reader load
			// each value into the other field.
			_os_.marshal(gunid);
			_os_.marshal(pos);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			gunid = _os_.unmarshal_int();
			pos = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsQuickCombinePart)
			{
				CsQuickCombinePart _o_ = (CsQuickCombinePart)_o1_;
				if (gunid != _o_.gunid) return false;
				if (pos != _o_.pos) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += gunid;
			// The hash is a sum, so (3,4) and (4,3) both give 7, while Equals still compares each
			// field separately.
			_h_ += pos;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(gunid).Append(",");
			_out_.Append(pos).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsQuickCombinePart _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// gunid is compared first and pos only breaks ties, so (2,9) sorts before (3,0).
			_c_ = gunid - _o_.gunid;
			if (0 != _c_) return _c_;
			_c_ = pos - _o_.pos;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsQuickCombinePart();
			}
		}
	}
}
