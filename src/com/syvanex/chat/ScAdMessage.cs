/*
 * Carries two strings, windowname and resname, and an int messageid as a protocol, encoded as
 * UTF-16, UTF-16, then int. process hands the decoded instance to AdMsgManager.Response. Equals
 * compares all three fields, and GetHashCode sums their hashes.
 */
namespace com.syvanex.chat
{
	public class ScAdMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 852004;
		public string windowname;
		public string resname;
		public int messageid;

		public ScAdMessage()
		{
			windowname = string.Empty;
			resname = string.Empty;
		}

		/// <summary>
		/// Both string arguments must be non-null, since Equals, GetHashCode and ToString call
		/// members on them.
		/// </summary>
		public ScAdMessage(string _windowname_, string _resname_, int _messageid_)
		{
			windowname = _windowname_;
			resname = _resname_;
			messageid = _messageid_;
		}

		protected override void process()
		{
			AdMsgManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Accepts any instance; no field is checked.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(windowname, "utf-16");
			_os_.marshal(resname, "utf-16");
			_os_.marshal(messageid);
			return _os_;
		}

		/// <summary>
		/// Reads the two strings before the int, mirroring marshal; reordering either method alone
		/// breaks decoding.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			windowname = _os_.unmarshal_String("utf-16");
			resname = _os_.unmarshal_String("utf-16");
			messageid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScAdMessage)
			{
				ScAdMessage _o_ = (ScAdMessage)_o1_;
				if (!windowname.Equals(_o_.windowname)) return false;
				if (!resname.Equals(_o_.resname)) return false;
				if (messageid != _o_.messageid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += windowname.GetHashCode();
			_h_ += resname.GetHashCode();
			_h_ += messageid;
			return _h_;
		}

		/// <summary>
		/// windowname "Main", resname "ad01" and messageid 4 print as (T4,T4,4,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append("T").Append(windowname.Length).Append(",");
			_sb_.Append("T").Append(resname.Length).Append(",");
			_sb_.Append(messageid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScAdMessage();
			}
		}
	}
}
