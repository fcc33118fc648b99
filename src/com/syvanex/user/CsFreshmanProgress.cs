/*
 * Wraps one progress integer as a network message: marshal writes it, unmarshal reads it, and the
 * empty process means a received message triggers nothing here. Equality, hashing and ordering all
 * rest on that one value.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using com.syvanex.io;

	public class CsFreshmanProgress : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114122;

		public int progress;

		public CsFreshmanProgress()
		{
		}

		public CsFreshmanProgress(int _progress_)
		{
			progress = _progress_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Always true; progress may be any int, including negative values.
		/// </summary>
		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(progress);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			progress = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsFreshmanProgress)
			{
				CsFreshmanProgress _o_ = (CsFreshmanProgress)_o1_;
				if (progress != _o_.progress) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += progress;
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(progress).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Returns this progress minus the other, so progress 2 against 5 gives -3 and this one
		/// sorts first.
		/// </summary>
		public int CompareTo(CsFreshmanProgress _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = progress - _o_.progress;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			/// <summary>
			/// Returns a blank instance with progress 0, ready for unmarshal to set the value.
			/// </summary>
			public Protocol Create()
			{
				return new CsFreshmanProgress();
			}
		}
	}
}
