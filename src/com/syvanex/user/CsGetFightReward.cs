/*
 * Carries one fight type integer in a network message. marshal and unmarshal handle only that
 * field, and process is empty. Equals, GetHashCode and CompareTo all use the fight type alone.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using com.syvanex.io;

	public class CsGetFightReward : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114138;

		public int fighttype;

		/// <summary>
		/// fighttype is 0 until set by the other constructor or by unmarshal.
		/// </summary>
		public CsGetFightReward()
		{
		}

		public CsGetFightReward(int _fighttype_)
		{
			fighttype = _fighttype_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Always true; no value of fighttype is rejected.
		/// </summary>
		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(fighttype);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			fighttype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsGetFightReward)
			{
				CsGetFightReward _o_ = (CsGetFightReward)_o1_;
				if (fighttype != _o_.fighttype) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += fighttype;
			return __h__;
		}

		/// <summary>
		/// Prints the value with a trailing comma, for example (3,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(fighttype).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Returns the difference of fight types, so 3 against 1 gives 2 and equal types give 0.
		/// </summary>
		public int CompareTo(CsGetFightReward _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = fighttype - _o_.fighttype;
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
				return new CsGetFightReward();
			}
		}
	}
}
