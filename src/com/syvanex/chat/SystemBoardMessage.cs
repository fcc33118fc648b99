/*
 * Carries one UTF-16 string as a protocol and, when processed, shows it through Callboard.Show.
 * The remaining members marshal, compare, hash and print that single field.
 */
namespace com.syvanex.chat
{
	public class SystemBoardMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851976;
		public string content;

		public SystemBoardMessage()
		{
			content = string.Empty;
		}

		/// <summary>
		/// content must be non-null for Equals, GetHashCode and ToString to run.
		/// </summary>
		public SystemBoardMessage(string _content_)
		{
			content = _content_;
		}

		protected override void process()
		{
			// Only the text is passed on, not the instance.
			Callboard.Show(content);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(content, "utf-16");
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			content = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is SystemBoardMessage)
			{
				SystemBoardMessage _o_ = (SystemBoardMessage)_o1_;
				if (!content.Equals(_o_.content)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash is exactly the string hash of content, so equal texts hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += content.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Text "hello" prints as (T5,).
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new SystemBoardMessage();
			}
		}
	}
}
