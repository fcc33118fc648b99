/*
 * Carries an invite type and a nested LeagueMemberInfo for the inviting role as a message that
 * process passes to MatchManager.Response. marshal writes the int and then lets the nested object
 * write itself. unmarshal reads the int and then fills the nested object already held. Validation,
 * equality, hashing and ToString each include the nested object's own behaviour.
 */
using System;
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScLeagueInvite : xio.Protocol
	{
		protected override void process()
		{
			MatchManager.Response(this);
		}
		
		public const int PROTOCOL_TYPE = 1310799;

		public int invitetype;
		public LeagueMemberInfo inviteroleinfo;

		public ScLeagueInvite()
		{
			// Allocated here because unmarshal reads into this object instead of replacing it.
			inviteroleinfo = new LeagueMemberInfo();
		}

		public ScLeagueInvite(int _invitetype_, LeagueMemberInfo _inviteroleinfo_)
		{
			this.invitetype = _invitetype_;
			this.inviteroleinfo = _inviteroleinfo_;
		}

		public override int getType()
		{
			return 1310799;
		}

		public bool _validator_()
		{
			// Validity rests wholly on the nested member info. invitetype is not checked.
			if (!this.inviteroleinfo._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.invitetype);
			// The cast selects the overload through which the member info marshals its own fields
			// after invitetype.
			_os_.marshal((com.syvanex.io.Marshal)this.inviteroleinfo);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.invitetype = _os_.unmarshal_int();
			this.inviteroleinfo.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScLeagueInvite)
			{
				var _o_ = (ScLeagueInvite)_o1_;
				if (this.invitetype != _o_.invitetype)
				{
					return false;
				}
				if (!this.inviteroleinfo.Equals((_o_.inviteroleinfo)))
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
			// Sums invitetype with the member info's own hash.
			_h_ += this.inviteroleinfo.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.invitetype).Append(",");
			_sb_.Append(this.inviteroleinfo).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScLeagueInvite();
			}
		}
	}
}
