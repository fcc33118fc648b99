/*
 * Carries a role id, a weapon position and a bullet count, and on receipt passes all three to
 * ClientManager.WeaponChange in that order. The same order holds on the wire and in Equals,
 * GetHashCode, ToString and CompareTo. A change to the field list therefore has to be mirrored in
 * every one of them.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class WeaponChange : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1441906;

		public int roleid;

		public int weaponpos;

		public int bulletnum;

		public WeaponChange()
		{
		}

		public WeaponChange(int _roleid_, int _weaponpos_, int _bulletnum_)
		{
			roleid = _roleid_;
			weaponpos = _weaponpos_;
			bulletnum = _bulletnum_;
		}

		protected override void process()
		{
			ClientManager.WeaponChange(this.roleid, this.weaponpos, this.bulletnum);
		}

		public override int getType()
		{
			return 1441906;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.weaponpos);
			_os_.marshal(this.bulletnum);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Reads the three ints in the order marshal writes them.
			this.roleid = _os_.unmarshal_int();
			this.weaponpos = _os_.unmarshal_int();
			this.bulletnum = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is WeaponChange)
			{
				WeaponChange weaponChange = (WeaponChange)_o1_;
				return this.roleid == weaponChange.roleid && this.weaponpos == weaponChange.weaponpos && this.bulletnum == weaponChange.bulletnum;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int num = 0;
			// The hash is the sum of the three fields, e.g. 100, 2 and 30 give 132.
			num += this.roleid;
			num += this.weaponpos;
			return num + this.bulletnum;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.roleid).Append(",")
				.Append(this.weaponpos)
				.Append(",")
				.Append(this.bulletnum)
				.Append(",")
				.Append(")")
				.ToString();
		}

		/// <summary>
		/// Compares roleid, then weaponpos, then bulletnum. For example, (100,2,30) against
		/// (100,2,25) reaches the last field and returns 5.
		/// </summary>
		public int CompareTo(WeaponChange _o_)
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
			num = this.weaponpos - _o_.weaponpos;
			if (num != 0)
			{
				return num;
			}
			num = this.bulletnum - _o_.bulletnum;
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
				return new WeaponChange();
			}
		}
	}
}
