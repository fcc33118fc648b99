/*
 * Carries the id of one role, and process forwards the whole message to ClientManager.Response. It
 * is serialised as a single int, and equality, hashing and ordering use roleid alone.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScTaunt : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1442021;

		public int roleid;

		public ScTaunt()
		{
		}

		public ScTaunt(int _roleid_)
		{
			roleid = _roleid_;
		}

		protected override void process()
		{
			ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1442021;
		}

		public bool _validator_()
		{
			// With a single unconstrained int there is nothing to check.
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScTaunt)
			{
				ScTaunt scTaunt = (ScTaunt)_o1_;
				return this.roleid == scTaunt.roleid;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int result = 0;
			// The hash is roleid itself, e.g. 42 hashes to 42.
			result += this.roleid;
			return result;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.roleid).Append(",").Append(")")
				.ToString();
		}

		public int CompareTo(ScTaunt _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int num = 0;
			// Orders by roleid difference, e.g. 7 against 9 gives -2.
			num = this.roleid - _o_.roleid;
			if (num != 0)
			{
				return num;
			}
			return num;
		}

		public new class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScTaunt();
			}
		}
	}
}
