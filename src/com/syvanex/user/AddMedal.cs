/*
 * Wraps one int medal value as a network message. marshal and unmarshal write and read that single
 * field, and process passes the whole message to UserManager.Response.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using com.syvanex.io;

	public class AddMedal : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114144;

		public int medal;

		/// <summary>
		/// Leaves medal at 0; the Factory uses this constructor so that unmarshal can fill the
		/// field afterwards.
		/// </summary>
		public AddMedal()
		{
		}

		public AddMedal(int _medal_)
		{
			medal = _medal_;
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
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(medal);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			medal = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is AddMedal)
			{
				AddMedal _o_ = (AddMedal)_o1_;
				if (medal != _o_.medal) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += medal;
			return __h__;
		}

		/// <summary>
		/// Prints the field followed by a trailing comma, so medal 3 shows as (3,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(medal).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Returns medal minus the other's medal: 10 against 4 gives 6, and a negative result means
		/// this one sorts first.
		/// </summary>
		public int CompareTo(AddMedal _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = medal - _o_.medal;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new AddMedal();
			}
		}
	}
}
