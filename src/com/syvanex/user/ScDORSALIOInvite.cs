/*
 * Holds the invitees as a linked list, hands the message to UserManager.Response on receipt, and
 * validates by asking each record in turn.
 */
using com.syvanex.io;
using System;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.user
{
	/// <summary>
	/// Server list of invitees, each encoded by DORSALIOInviteRoleInfo itself.
	/// </summary>
	public class ScDORSALIOInvite : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114150;

		public LinkedList<DORSALIOInviteRoleInfo> invitees;

		public ScDORSALIOInvite()
		{
			// Starts with an empty list so unmarshal and the validator can iterate without a null
			// check.
			this.invitees = new LinkedList<DORSALIOInviteRoleInfo>();
		}
		public ScDORSALIOInvite(LinkedList<DORSALIOInviteRoleInfo> _invitees_)
		{
			this.invitees = _invitees_;
		}

		protected override void process()
		{
			UserManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Stops at the first invitee whose own check fails; an empty list passes.
		/// </summary>
		public bool _validator_()
		{
			foreach (DORSALIOInviteRoleInfo _v_ in this.invitees)
			{
				if (!_v_._validator_()) return false;
			}
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The count goes first so the reader knows how many records follow.
			_os_.compact_uint32(this.invitees.Count);
			foreach (DORSALIOInviteRoleInfo _v_ in this.invitees)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Each pass builds a fresh record, lets it read itself and then appends it. Entries
			// already in the list are kept ahead of the decoded ones.
			int _n_ = _os_.uncompact_uint32();
			while (_n_-- > 0)
			{
				DORSALIOInviteRoleInfo _v_ = new DORSALIOInviteRoleInfo();
				_v_.unmarshal(_os_);
				this.invitees.AddLast(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScDORSALIOInvite)
			{
				ScDORSALIOInvite _o_ = (ScDORSALIOInvite)_o1_;
				// LinkedList does not override Equals, so this is a reference comparison of the
				// lists.
				if (!(this.invitees).Equals(_o_.invitees))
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
			_h_ += this.invitees.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.invitees).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScDORSALIOInvite();
			}
		}
	}
}
