/*
 * A network message with no fields. marshal and unmarshal leave the stream as it is, and process
 * is empty, so the message type itself is the whole content.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using com.syvanex.io;

	public class CsGetDailyReward : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114131;

		public CsGetDailyReward()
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
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		/// <summary>
		/// With no fields to compare, any two instances of this type are equal, matching the
		/// constant hash of 0.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsGetDailyReward)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Returns 0 for every pair, since there is nothing to order by.
		/// </summary>
		public int CompareTo(CsGetDailyReward _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new CsGetDailyReward();
			}
		}
	}
}
