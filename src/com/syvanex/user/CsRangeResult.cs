/*
 * Wraps a single score as a network message. marshal writes it, unmarshal reads it, process is
 * empty, and equality, hashing and ordering all use the score.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using com.syvanex.io;

	public class CsRangeResult : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114127;

		public int score;

		public CsRangeResult()
		{
		}

		public CsRangeResult(int _score_)
		{
			score = _score_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Always true; negative and zero scores pass as well.
		/// </summary>
		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(score);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			score = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsRangeResult)
			{
				CsRangeResult _o_ = (CsRangeResult)_o1_;
				if (score != _o_.score) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The score itself serves as the hash.
		/// </summary>
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += score;
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(score).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Returns score minus the other score, so 80 against 95 gives -15 and this message sorts
		/// first.
		/// </summary>
		public int CompareTo(CsRangeResult _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = score - _o_.score;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			/// <summary>
			/// Builds an instance with score 0 for unmarshal to fill.
			/// </summary>
			public Protocol Create()
			{
				return new CsRangeResult();
			}
		}
	}
}
