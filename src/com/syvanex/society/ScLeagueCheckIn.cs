/*
 * Carries one result code, res, as a message that process passes to MatchManager.Response. The
 * code is written and read as a single int, and equality, hashing and ordering all work on it
 * alone.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScLeagueCheckIn : xio.Protocol
	{
		protected override void process()
		{
			MatchManager.Response(this);
		}
		
		public const int PROTOCOL_TYPE = 1310833;

		/// <summary>
		/// Named values for res: 0 for success and negatives for errors. res itself is never
		/// checked against them.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_NOMATCH = -1;
		public const int ERR_WRONGTIME = -2;
		public int res;

		public ScLeagueCheckIn()
		{
		}

		public ScLeagueCheckIn(int _res_)
		{
			this.res = _res_;
		}

		public override int getType()
		{
			return 1310833;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The only field on the wire, matching the one int that unmarshal reads.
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
			if (_o1_ is ScLeagueCheckIn)
			{
				var _o_ = (ScLeagueCheckIn)_o1_;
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

		public int CompareTo(ScLeagueCheckIn _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Subtracts the codes: ERR_NOMATCH (-1) against ERR_WRONGTIME (-2) gives 1, so this
			// one sorts after.
			_c_ = this.res - _o_.res;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScLeagueCheckIn();
			}
		}
	}
}
