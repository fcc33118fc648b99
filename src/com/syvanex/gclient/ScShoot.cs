/*
 * Carries one shot message: a ShootDamage record plus the shooter's id and a special attack type,
 * written to and read from an OctetsStream in that fixed order. On receipt, process hands all
 * three to ClientManager.Shoot. The parameterless constructor allocates shoot so that unmarshal
 * can fill it in place. Equals, GetHashCode, ToString and _validator_ all defer to shoot for that
 * part of the message.
 */
using System;
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScShoot : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1441898;

		public ShootDamage shoot;

		public int shooterid;

		public int specialatktype;

		public ScShoot()
		{
			// The Factory builds through this constructor, so an instance it creates already has a
			// ShootDamage ready for unmarshal to fill.
			shoot = new ShootDamage();
		}

		public ScShoot(ShootDamage _shoot_, int _shooterid_, int _specialatktype_)
		{
			shoot = _shoot_;
			shooterid = _shooterid_;
			specialatktype = _specialatktype_;
		}

		protected override void process()
		{
			ClientManager.Shoot(this.shooterid, this.shoot, this.specialatktype);
		}

		public override int getType()
		{
			// Must stay equal to PROTOCOL_TYPE, which holds the same number.
			return 1441898;
		}

		public bool _validator_()
		{
			return this.shoot._validator_();
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.shoot);
			_os_.marshal(this.shooterid);
			_os_.marshal(this.specialatktype);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Reads in the order marshal writes. shoot is filled in place, so it must be non-null
			// before this call.
			this.shoot.unmarshal(_os_);
			this.shooterid = _os_.unmarshal_int();
			this.specialatktype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScShoot)
			{
				ScShoot scShoot = (ScShoot)_o1_;
				return this.shoot.Equals(scShoot.shoot) && this.shooterid == scShoot.shooterid && this.specialatktype == scShoot.specialatktype;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int num = 0;
			// The hash is the plain sum of the parts, e.g. a shoot hash of 10, shooterid 4 and
			// specialatktype 1 gives 15.
			num += this.shoot.GetHashCode();
			num += this.shooterid;
			return num + this.specialatktype;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.shoot).Append(",").Append(this.shooterid).Append(",").Append(this.specialatktype).Append(",").Append(")").ToString();
		}

		public new class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScShoot();
			}
		}
	}
}
