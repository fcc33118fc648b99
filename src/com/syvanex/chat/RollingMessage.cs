/*
 * Carries one UTF-16 string as a protocol. When processed, it passes content to
 * UserManager.BroadcastRollingMessage. The other members marshal, compare, hash and print that
 * single field.
 */
namespace com.syvanex.chat
{
	public class RollingMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851972;
		public string content;

		/// <summary>
		/// Empty content keeps Equals, GetHashCode and ToString from hitting a null field before
		/// unmarshal runs.
		/// </summary>
		public RollingMessage()
		{
			content = string.Empty;
		}

		public RollingMessage(string _content_)
		{
			content = _content_;
		}

		/// <summary>
		/// Only content is forwarded; the instance itself is not passed on.
		/// </summary>
		protected override void process()
		{
			UserManager.BroadcastRollingMessage(content);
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
			if (_o1_ is RollingMessage)
			{
				RollingMessage _o_ = (RollingMessage)_o1_;
				if (!content.Equals(_o_.content)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += content.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Prints only the length, so content "news" gives (T4,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new RollingMessage();
			}
		}
	}
}
