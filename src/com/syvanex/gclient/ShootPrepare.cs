/*
 * Carries a role id and a gun id, and on receipt process forwards the whole message to
 * ClientManager.Response. Both are ints, written and read roleid first, and equality, hashing and
 * ordering use the same two fields.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ShootPrepare : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1442028;

		public int roleid;

		public int gunid;

		public ShootPrepare()
		{
		}

		public ShootPrepare(int _roleid_, int _gunid_)
		{
			roleid = _roleid_;
			gunid = _gunid_;
		}

		protected override void process()
		{
			ClientManager.Response(this);
		}

		public override int getType()
		{
			return 1442028;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// roleid goes first, and unmarshal reads in this same order.
			_os_.marshal(this.roleid);
			_os_.marshal(this.gunid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.gunid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ShootPrepare)
			{
				ShootPrepare shootPrepare = (ShootPrepare)_o1_;
				return this.roleid == shootPrepare.roleid && this.gunid == shootPrepare.gunid;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int num = 0;
			// For example, roleid 10 and gunid 7 hash to 17.
			num += this.roleid;
			return num + this.gunid;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.roleid).Append(",")
				.Append(this.gunid)
				.Append(",")
				.Append(")")
				.ToString();
		}

		public int CompareTo(ShootPrepare _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int num = 0;
			// roleid decides first and gunid breaks ties, e.g. (10,7) against (10,9) gives -2.
			num = this.roleid - _o_.roleid;
			if (num != 0)
			{
				return num;
			}
			num = this.gunid - _o_.gunid;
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
				return new ShootPrepare();
			}
		}
	}
}
