/*
 * Defines a message with no payload: marshal and unmarshal leave the stream untouched, so only the
 * type tag tells it apart, and process does nothing on receipt.
 */
using com.syvanex.io;
using System.Text;

namespace com.syvanex.user
{
	public class CsSNSShared : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114162;



		public CsSNSShared()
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
		/// With no fields, any two instances are equal, which matches the constant zero hash and
		/// the zero CompareTo result.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is CsSNSShared)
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

		/// <summary>
		/// Always renders "()".
		/// </summary>
		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(")");
			return _s_.ToString();
		}

		public int CompareTo(CsSNSShared _o_)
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
				return new CsSNSShared();
			}
		}
	}
}
