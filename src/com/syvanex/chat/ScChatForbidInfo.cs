/*
 * Carries a single int, res, as a protocol, with channel constants numbered 0 to 7 alongside it.
 * marshal and unmarshal move res as one int. process is empty, so receiving it runs no code here.
 */
namespace com.syvanex.chat
{
	public class ScChatForbidInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 852002;
		/// <summary>
		/// Channel numbers run from CHANNEL_ALL at 0 up to CHANNEL_GEM at 7; res is not checked
		/// against this range anywhere in the class.
		/// </summary>
		public const int CHANNEL_ALL = 0;
		public const int CHANNEL_WORLD = 1;
		public const int CHANNEL_SOCIETY = 2;
		public const int CHANNEL_FRIEND = 3;
		public const int CHANNEL_PRIVATE = 4;
		public const int CHANNEL_ROOM_BEFOREFIGHT = 5;
		public const int CHANNEL_FIGHT = 6;
		public const int CHANNEL_GEM = 7;
		public int res;

		public ScChatForbidInfo()
		{
		}

		public ScChatForbidInfo(int _res_)
		{
			res = _res_;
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
			_os_.marshal(res);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			res = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScChatForbidInfo)
			{
				ScChatForbidInfo _o_ = (ScChatForbidInfo)_o1_;
				if (res != _o_.res) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += res;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			// res 4 prints as (4,), trailing comma included.
			_sb_.Append("(");
			_sb_.Append(res).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the difference of res: res 6 against 1 returns 5, and the same instance
		/// returns 0 at once.
		/// </summary>
		public int CompareTo(ScChatForbidInfo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = res - _o_.res;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScChatForbidInfo();
			}
		}
	}
}
