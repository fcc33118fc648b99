/*
 * Defines a message with no fields whose constants list result codes: zero for success and a
 * distinct negative value for each failure, from -1 down to -10. Receiving it hands the instance
 * to UserManager.ErrorType. marshal and unmarshal write and read nothing, so the codes are never
 * carried inside this message itself.
 */
using com.syvanex.io;
using System.Text;

namespace com.syvanex.user
{
	public class ErrorType : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114121;

		public const int SUCCESS = 0;
		public const int NO_SUCH_ITEM = -1;
		public const int ITEM_COUNT_OVERFLOW = -2;
		public const int INTERNAL_ERROR = -3;
		public const int NO_SUCH_METAL = -4;
		public const int CHEATER = -5;
		public const int NO_MONEY = -6;
		public const int EQUIP_TAB_OVERFLOW = -7;
		public const int RANK_UNDERFLOW = -8;
		public const int ERR_DUPLICATE_NAME = -9;
		public const int ERR_WRONG_NAME = -10;



		public ErrorType()
		{
		}

		/// <summary>
		/// Runs when the message is handled; all interpretation lies in UserManager.ErrorType.
		/// </summary>
		protected override void process()
		{
			UserManager.ErrorType(this);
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
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		/// <summary>
		/// There are no fields, so every ErrorType equals every other and all of them share hash 0.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ErrorType)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(")");
			return _s_.ToString();
		}

		public int CompareTo(ErrorType _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ErrorType();
			}
		}
	}
}
