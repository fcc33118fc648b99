/*
 * Sends a single int, sex, as a message whose marshal and unmarshal move just that int. MALE and
 * FEMALE name the values 0 and 1, but the validator accepts any int, and process does nothing on
 * receipt.
 */
using com.syvanex.io;
using System.Text;

namespace com.syvanex.user
{
	public class CsSetSex : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114156;
		public const int MALE = 0;
		public const int FEMALE = 1;

		public int sex;

		public CsSetSex()
		{
		}
		public CsSetSex(int _sex_)
		{
			this.sex = _sex_;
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
			_os_.marshal(this.sex);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.sex = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is CsSetSex)
			{
				CsSetSex _o_ = (CsSetSex)_o1_;
				if (this.sex != _o_.sex)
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
			// The hash is sex itself, so FEMALE hashes to 1.
			_h_ += this.sex;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.sex).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/// <summary>
		/// Returns the difference of the sex values, so MALE compared with FEMALE gives -1.
		/// </summary>
		public int CompareTo(CsSetSex _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.sex - _o_.sex;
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
				return new CsSetSex();
			}
		}
	}
}
