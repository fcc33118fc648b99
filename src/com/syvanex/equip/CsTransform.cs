/*
 * Carries two ints, gunid and newgunid, as a message of type PROTOCOL_TYPE. marshal writes gunid
 * and then newgunid, and unmarshal reads them in the same order, so the two methods must change
 * together. process is empty, so the class only holds data, and Factory creates a parameterless
 * instance with both fields at 0.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class CsTransform : Protocol
	{
		public const int PROTOCOL_TYPE = 786459;

		public int gunid;
		public int newgunid;

		public CsTransform()
		{
		}

		public CsTransform(int _gunid_, int _newgunid_)
		{
			gunid=_gunid_;
			newgunid=_newgunid_;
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
			_os_.marshal(gunid);
			_os_.marshal(newgunid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			gunid = _os_.unmarshal_int();
			newgunid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsTransform)
			{
				CsTransform _o_ = (CsTransform)_o1_;
				if (gunid != _o_.gunid) return false;
				if (newgunid != _o_.newgunid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += gunid;
			// The hash is a sum, so (5,9) and (9,5) both give 14, while Equals tells them apart.
			_h_ += newgunid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			// The output has the form (gunid,newgunid,), for example (5,9,).
			_out_.Append(gunid).Append(",");
			_out_.Append(newgunid).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(CsTransform _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// gunid orders first and newgunid breaks ties, so (5,9) sorts before (5,12), and
			// (4,99) sorts before (5,0).
			_c_ = gunid - _o_.gunid;
			if (0 != _c_) return _c_;
			_c_ = newgunid - _o_.newgunid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new CsTransform();
			}
		}
	}
}
