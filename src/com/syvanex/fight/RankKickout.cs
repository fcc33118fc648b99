/*
 * Carries one int, kickoutid. The nested Factory yields an empty instance for unmarshal to fill,
 * and process then passes the filled message to RankManager.Response.
 */
using com.syvanex.io;
namespace com.syvanex.fight
{
	//被挤下去的玩家收到协议
    public class RankKickout : xio.Protocol
	{
		/// <summary>
		/// getType returns this same value, so the two must be changed together.
		/// </summary>
		public const int PROTOCOL_TYPE = 1245229;
		public int kickoutid;

		public RankKickout()
		{
		}

		public RankKickout(int _kickoutid_)
		{
			this.kickoutid = _kickoutid_;
		}

		protected override void process()
		{
            RankManager.Response(this);
		}

		public override int getType()
		{
			return 1245229;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// The body is a single int, and unmarshal reads it back from the same position, so the two
		/// methods must change together.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.kickoutid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.kickoutid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is RankKickout)
			{
				RankKickout _o_ = (RankKickout)_o1_;
				return this.kickoutid == _o_.kickoutid;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.kickoutid.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.kickoutid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the difference of kickoutid; for example, 5 against 3 gives 2, a positive
		/// result that places this instance after the other.
		/// </summary>
		public int CompareTo(RankKickout _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.kickoutid - _o_.kickoutid;
			if (0 != _c_)
			{
				return _c_;
			}
			return _c_;
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new RankKickout();
			}
		}
	}
}
