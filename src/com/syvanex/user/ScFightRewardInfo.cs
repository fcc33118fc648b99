/*
 * Reports three short values, roomtask, robottask and rangetask, and passes the message to
 * UserManager.Response on receipt. Unlike the int messages here, each field is written through the
 * short overload of marshal and read with unmarshal_short. The types of the fields and the read
 * calls must therefore change together.
 */
using com.syvanex.io;
using System.Text;

namespace com.syvanex.user
{
	public class ScFightRewardInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114140;

		public short roomtask;
		public short robottask;
		public short rangetask;

		public ScFightRewardInfo()
		{
		}
		public ScFightRewardInfo(short _roomtask_, short _robottask_, short _rangetask_)
		{
			this.roomtask = _roomtask_;
			this.robottask = _robottask_;
			this.rangetask = _rangetask_;
		}

		protected override void process()
		{
			UserManager.Response(this);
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
			// The short-typed fields select the short overload. Changing a field to int would
			// silently pick the int overload, while unmarshal would still call unmarshal_short.
			_os_.marshal(this.roomtask);
			_os_.marshal(this.robottask);
			_os_.marshal(this.rangetask);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roomtask = _os_.unmarshal_short();
			this.robottask = _os_.unmarshal_short();
			this.rangetask = _os_.unmarshal_short();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScFightRewardInfo)
			{
				ScFightRewardInfo _o_ = (ScFightRewardInfo)_o1_;
				if (this.roomtask != _o_.roomtask)
				{
					return false;
				}
				if (this.robottask != _o_.robottask)
				{
					return false;
				}
				if (this.rangetask != _o_.rangetask)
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
			// Shorts widen to int before adding, so the sum of three fields stays within the int
			// range; 2, 1 and 0 hash to 3.
			_h_ += this.roomtask;
			_h_ += this.robottask;
			_h_ += this.rangetask;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.roomtask).Append(",");
			_s_.Append(this.robottask).Append(",");
			_s_.Append(this.rangetask).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public int CompareTo(ScFightRewardInfo _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			// Subtracting two shorts yields an int, so the difference spans -65535 to 65535
			// without wrapping; roomtask 1 against 4 gives -3.
			_c_ = this.roomtask - _o_.roomtask;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.robottask - _o_.robottask;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.rangetask - _o_.rangetask;
			if (0 != _c_)
			{
				return _c_;
			}
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScFightRewardInfo();
			}
		}
	}
}
