using com.syvanex.io;
using System;
using System.Collections.Generic;
using System.Text;

namespace gnet
{
	public class ServerAttr : Marshal
	{
		/// <summary>
		/// Flags are single bits and can be combined: 4 | 8 = 12 means both events are active. Test
		/// them with a bitwise AND.
		/// </summary>
		public const int FLAG_DOUBLE_DROP = 4;
		public const int FLAG_DOUBLE_SP = 8;

		public int flags;
		/// <summary>
		/// A byte holds 0 to 255, and exactly one byte is written on the wire.
		/// </summary>
		public byte load;
		//额外属性
		public Dictionary<int, int> extra;

		public ServerAttr()
		{
			extra = new Dictionary<int, int>();
		}

		public ServerAttr(int _flags_, byte _load_, Dictionary<int, int> _extra_)
		{
			flags = _flags_;
			load = _load_;
			extra = _extra_;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// The order flags, load, count, then pairs must match unmarshal.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(flags);
			_os_.marshal(load);
			_os_.compact_uint32(extra.Count);
			foreach (KeyValuePair<int, int> _v_ in extra)
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			return _os_;
		}

		/// <summary>
		/// Appends to extra, so it needs an instance whose map is empty. A duplicate key makes Add
		/// throw ArgumentException.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			flags = _os_.unmarshal_int();
			load = _os_.unmarshal_byte();
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				int _v_ = _os_.unmarshal_int();
				extra.Add(_k_, _v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
			{
				return true;
			}
			else if (_o1_ is ServerAttr)
			{
				ServerAttr _o_ = (ServerAttr)_o1_;
				if (flags != _o_.flags)
				{
					return false;
				}
				if (load != _o_.load)
				{
					return false;
				}
				if (!ExtraEquals(extra, _o_.extra))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += flags;
			_h_ += load;
			foreach (KeyValuePair<int, int> _e_ in extra)
			{
				_h_ += _e_.Key ^ _e_.Value;
			}
			return _h_;
		}

		private static bool ExtraEquals(Dictionary<int, int> _a_, Dictionary<int, int> _b_)
		{
			if (_a_ == _b_)
			{
				return true;
			}
			if (_a_.Count != _b_.Count)
			{
				return false;
			}
			foreach (KeyValuePair<int, int> _e_ in _a_)
			{
				int _v_;
				if (!_b_.TryGetValue(_e_.Key, out _v_) || _v_ != _e_.Value)
				{
					return false;
				}
			}
			return true;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(flags).Append(",");
			_sb_.Append(load).Append(",");
			_sb_.Append(extra).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

	}

}
