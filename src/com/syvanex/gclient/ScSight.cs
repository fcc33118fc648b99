/*
 * Carries a role id and an operation type, and on receipt process passes the whole message to
 * ClientManager.Response. Both fields are ints, written and read roleid first, and equality,
 * hashing and ordering use exactly these two fields.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScSight : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1442024;

		public int roleid;

		public int opertype;

		public ScSight()
		{
		}

		public ScSight(int _roleid_, int _opertype_)
		{
			roleid = _roleid_;
			opertype = _opertype_;
		}

		protected override void process()
		{
			ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1442024;
		}

		/// <summary>
		/// With two unconstrained ints there is nothing to check, so the result is always true.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.opertype);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.opertype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScSight)
			{
				ScSight scSight = (ScSight)_o1_;
				return this.roleid == scSight.roleid && this.opertype == scSight.opertype;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int num = 0;
			num += this.roleid;
			// The hash is the sum of the fields, e.g. roleid 3 and opertype 5 give 8.
			return num + this.opertype;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.roleid).Append(",").Append(this.opertype).Append(",").Append(")")
				.ToString();
		}

		/// <summary>
		/// Orders by roleid, then by opertype, and returns the first nonzero difference. For
		/// example, roleid 4 against 7 gives -3, and opertype is never reached.
		/// </summary>
		public int CompareTo(ScSight _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int num = 0;
			num = this.roleid - _o_.roleid;
			if (num != 0)
			{
				return num;
			}
			num = this.opertype - _o_.opertype;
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
				return new ScSight();
			}
		}
	}
}
