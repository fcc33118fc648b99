/*
 * Carries a single int count and, when processed, hands the whole instance to
 * ClientManager.Response instead of unpacking the field. The nested Factory returns an instance
 * with times at 0, which unmarshal then overwrites from the stream.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScPVEFreeRelive : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441978;

		public int times;

		public ScPVEFreeRelive()
		{
		}

		public ScPVEFreeRelive(int _times_)
		{
			times = _times_;
		}

		protected override void process()
		{
			// The receiver gets this object itself, so it reads times from the instance.
			ClientManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The payload is one int, and unmarshal reads it back in the same slot.
			_os_.marshal(times);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			times = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScPVEFreeRelive)
			{
				ScPVEFreeRelive _o_ = (ScPVEFreeRelive)_o1_;
				if (times != _o_.times) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is times itself, for example 3 hashes to 3, which agrees with Equals
			// comparing only this field.
			_h_ += times;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// The trailing comma is kept, so times 2 prints as (2,).
			_sb_.Append(times).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScPVEFreeRelive _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// For example, times 1 against 4 gives -3, so this instance sorts first.
			_c_ = times - _o_.times;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScPVEFreeRelive();
			}
		}
	}
}
