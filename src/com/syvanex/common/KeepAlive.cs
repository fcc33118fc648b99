/*
 * Defines a message with no fields whose process step hands the message itself to
 * UserManager.KeepAlive. Its marshal and unmarshal neither write nor read anything, so its encoded
 * body is empty.
 */
using com.syvanex.io;

namespace com.syvanex.common
{
//GEN-BEGIN:xio.KeepAlive
	public class KeepAlive : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 2031617;


		public KeepAlive() { }

		protected override void process() 
		{
			UserManager.KeepAlive(this);
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new KeepAlive();
			}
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
		/// With no fields, any two KeepAlive objects compare equal, which is why GetHashCode
		/// returns the constant 0.
		/// </summary>
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is KeepAlive) 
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
		/// Produces "()" for every instance.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(KeepAlive _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}
	} // class KeepAlive
//GEN-END:xio.KeepAlive
} // namespace com.syvanex.common
