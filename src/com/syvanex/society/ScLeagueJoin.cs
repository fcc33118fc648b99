/*
 * Carries a join result made of a code, a league name and a league id, as a message that process
 * passes to MatchManager.Response. The fields go on the wire as an int, a UTF-16 string and
 * another int, and unmarshal reads them back in that order. Equality and hashing cover all three
 * fields. ToString shows only the name's length.
 */
using System;
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScLeagueJoin : xio.Protocol
	{
		protected override void process()
		{
			MatchManager.Response(this);
		}
		
		public const int PROTOCOL_TYPE = 1310827;

		/// <summary>
		/// Named values for res: 0 for success and -1 to -3 for errors. res is passed through
		/// without checking.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_MEMBER_ENOUGH = -1;
		public const int ERR_TEAM_NOTEXIST = -2;
		public const int ERR_REFUSE = -3;
		public int res;
		public string leaguename;
		public int leagueid;

		public ScLeagueJoin()
		{
			// An empty name gives Equals, GetHashCode and ToString a string to call into on a
			// blank instance.
			leaguename = string.Empty;
		}

		public ScLeagueJoin(int _res_, string _leaguename_, int _leagueid_)
		{
			this.res = _res_;
			this.leaguename = _leaguename_;
			this.leagueid = _leagueid_;
		}

		public override int getType()
		{
			return 1310827;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.res);
			// The string sits between the two ints, so reordering either side would break
			// unmarshal.
			_os_.marshal(this.leaguename, "utf-16");
			_os_.marshal(this.leagueid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.res = _os_.unmarshal_int();
			this.leaguename = _os_.unmarshal_String("utf-16");
			this.leagueid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScLeagueJoin)
			{
				var _o_ = (ScLeagueJoin)_o1_;
				if (this.res != _o_.res)
				{
					return false;
				}
				if (!this.leaguename.Equals((_o_.leaguename)))
				{
					return false;
				}
				if (this.leagueid != _o_.leagueid)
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
			_h_ += this.leaguename.GetHashCode();
			_h_ += this.leagueid;
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.res).Append(",");
			// Writes T and the name's length instead of the name: a four-character name gives T4.
			_sb_.Append("T").Append(this.leaguename.Length).Append(",");
			_sb_.Append(this.leagueid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScLeagueJoin();
			}
		}
	}
}
