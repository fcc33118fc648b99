/*
 * Carries a team-creation result code, res, as a message routed to MatchManager.Response when
 * processed. res is written and read as a single int. Equals, GetHashCode and CompareTo compare or
 * return it directly.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScLeagueCreateTeam : xio.Protocol
	{
		protected override void process()
		{
			MatchManager.Response(this);
		}
		
		public const int PROTOCOL_TYPE = 1310797;

		/// <summary>
		/// The declared error codes for res run from -1 to -5. No success value is declared here,
		/// and any int passes through marshal and unmarshal.
		/// </summary>
		public const int ERR_NAME_WRONG = -1;
		public const int ERR_NAME_EXIST = -2;
		public const int ERR_MEMBER_NOTENOUGH = -3;
		public const int ERR_INTEAM = -4;
		public const int ERR_WRONGINFO = -5;
		public int res;

		public ScLeagueCreateTeam()
		{
		}

		public ScLeagueCreateTeam(int _res_)
		{
			this.res = _res_;
		}

		public override int getType()
		{
			return 1310797;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The payload is this single int, read back by the one unmarshal_int call.
			_os_.marshal(this.res);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.res = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScLeagueCreateTeam)
			{
				var _o_ = (ScLeagueCreateTeam)_o1_;
				if (this.res != _o_.res)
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
			// The hash is res itself, so ERR_NAME_EXIST hashes to -2.
			_h_ += this.res;
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.res).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScLeagueCreateTeam _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Subtracts the codes: ERR_INTEAM (-4) against ERR_NAME_WRONG (-1) gives -3, so this
			// one sorts first.
			_c_ = this.res - _o_.res;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScLeagueCreateTeam();
			}
		}
	}
}
