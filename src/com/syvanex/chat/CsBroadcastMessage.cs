/*
 * Holds broadcast text and a channel number as a protocol. marshal writes content as UTF-16 and
 * then channel, and unmarshal reads them in the same order. process is empty, so receiving it runs
 * no code here.
 */
namespace com.syvanex.chat
{
	public class CsBroadcastMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851970;
		public string content;
		public int channel;

		public CsBroadcastMessage()
		{
			content = string.Empty;
		}

		public CsBroadcastMessage(string _content_, int _channel_)
		{
			content = _content_;
			channel = _channel_;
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

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Content precedes channel on the wire; swapping these lines without changing
			// unmarshal breaks decoding.
			_os_.marshal(content, "utf-16");
			_os_.marshal(channel);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			content = _os_.unmarshal_String("utf-16");
			channel = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsBroadcastMessage)
			{
				CsBroadcastMessage _o_ = (CsBroadcastMessage)_o1_;
				if (!content.Equals(_o_.content)) return false;
				if (channel != _o_.channel) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums the content hash and channel, so instances that Equals matches get equal hashes,
		/// because both methods use the same two fields.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += content.GetHashCode();
			_h_ += channel;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append("T").Append(content.Length).Append(",");
			_sb_.Append(channel).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new CsBroadcastMessage();
			}
		}
	}
}
