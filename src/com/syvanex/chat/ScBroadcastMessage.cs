/*
 * Carries one int, result, as a protocol. process passes the instance to TalkManager.Response, and
 * marshal and unmarshal move that single int. Equals, GetHashCode and CompareTo all derive from
 * result.
 */
namespace com.syvanex.chat
{
    public class ScBroadcastMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851975;
		/// <summary>
		/// Named values for result; this class stores whatever int it receives and never checks it
		/// against them.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_NORMB = 1;
		public const int ERR_NOCHANNEL = 2;
		public const int ERR_TOOFAST = 3;
		public int result;

		public ScBroadcastMessage()
		{
		}

		public ScBroadcastMessage(int _result_)
		{
			result = _result_;
		}

		protected override void process()
		{
            TalkManager.Response(this);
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
			_os_.marshal(result);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScBroadcastMessage)
			{
				ScBroadcastMessage _o_ = (ScBroadcastMessage)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash equals result, e.g. ERR_NOCHANNEL hashes to 2.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the difference of result: ERR_TOOFAST (3) against SUCCESS (0) returns 3, so it
		/// sorts after SUCCESS.
		/// </summary>
		public int CompareTo(ScBroadcastMessage _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScBroadcastMessage();
			}
		}
	}
}
