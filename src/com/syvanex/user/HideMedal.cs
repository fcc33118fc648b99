/*
 * Sends one int, medal, as a message with an empty process step. marshal and unmarshal carry only
 * that int, and equality, hash and ordering all reduce to comparing it.
 */
using com.syvanex.io;
using System.Text;

namespace com.syvanex.user
{
	public class HideMedal : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114120;

		public int medal;

		public HideMedal()
		{
		}
		public HideMedal(int _medal_)
		{
			this.medal = _medal_;
		}

		/// <summary>
		/// Receiving this message triggers no action.
		/// </summary>
		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// Must stay in step with unmarshal: both handle a single int and nothing else.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.medal);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.medal = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is HideMedal)
			{
				HideMedal _o_ = (HideMedal)_o1_;
				if (this.medal != _o_.medal)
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
			// The hash is medal itself.
			_h_ += this.medal;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.medal).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/// <summary>
		/// Returns this medal minus the other's; 7 against 4 gives 3.
		/// </summary>
		public int CompareTo(HideMedal _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.medal - _o_.medal;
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
				return new HideMedal();
			}
		}
	}
}
