/*
 * Carries an invite type, a result code and a nested LeagueMemberInfo as a message that process
 * passes to MatchManager.Response. marshal writes the two ints and then lets the nested object
 * write itself through the Marshal cast. unmarshal reads the ints and then has the nested object
 * already held read its own fields in place. Validation, Equals, GetHashCode and ToString each
 * defer to the nested object for its part.
 */
using System;
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScLeagueAcceptInvite : xio.Protocol
	{
		protected override void process()
		{
			MatchManager.Response(this);
		}
		
		public const int PROTOCOL_TYPE = 1310801;

		/// <summary>
		/// Result codes declared beside res: zero for SUCCESS, negatives for the errors. Nothing
		/// here requires res to be one of them.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_INTEAM = -1;
		public const int ERR_ININVITE = -2;
		public const int ERR_REFUSE = -3;
		public int invitetype;
		public int res;
		public LeagueMemberInfo beinviteroleinfo;

		public ScLeagueAcceptInvite()
		{
			// Created up front because unmarshal fills the existing member info in place rather
			// than assigning a new one.
			beinviteroleinfo = new LeagueMemberInfo();
		}

		public ScLeagueAcceptInvite(int _invitetype_, int _res_, LeagueMemberInfo _beinviteroleinfo_)
		{
			this.invitetype = _invitetype_;
			this.res = _res_;
			this.beinviteroleinfo = _beinviteroleinfo_;
		}

		public override int getType()
		{
			return 1310801;
		}

		public bool _validator_()
		{
			// The message is valid only when the member info is valid. The two ints are not
			// checked.
			if (!this.beinviteroleinfo._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.invitetype);
			_os_.marshal(this.res);
			// The cast picks the overload that lets the nested object marshal its own fields after
			// the two ints.
			_os_.marshal((com.syvanex.io.Marshal)this.beinviteroleinfo);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.invitetype = _os_.unmarshal_int();
			this.res = _os_.unmarshal_int();
			this.beinviteroleinfo.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScLeagueAcceptInvite)
			{
				var _o_ = (ScLeagueAcceptInvite)_o1_;
				if (this.invitetype != _o_.invitetype)
				{
					return false;
				}
				if (this.res != _o_.res)
				{
					return false;
				}
				if (!this.beinviteroleinfo.Equals((_o_.beinviteroleinfo)))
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
			_h_ += this.invitetype;
			_h_ += this.res;
			// Adds the member info's own hash to the sum of the two ints.
			_h_ += this.beinviteroleinfo.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.invitetype).Append(",");
			_sb_.Append(this.res).Append(",");
			_sb_.Append(this.beinviteroleinfo).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScLeagueAcceptInvite();
			}
		}
	}
}
