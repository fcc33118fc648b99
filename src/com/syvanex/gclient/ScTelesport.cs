/*
 * Describes a move of one role to a destination point, stamped with a server time. On receipt,
 * process converts the Vec3 destination with BeanConverter.toVector3 and hands the role, position
 * and time to ItemModeLogic.DoTelesport. The fields go on the wire as long, int, then Vec3.
 * unmarshal reads them back in that order and fills the dest object that the parameterless
 * constructor created.
 */
using System;
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScTelesport : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1441985;

		public long servertime;

		public int roleid;

		public Vec3 dest;

		public ScTelesport()
		{
			dest = new Vec3();
		}

		public ScTelesport(long _servertime_, int _roleid_, Vec3 _dest_)
		{
			servertime = _servertime_;
			roleid = _roleid_;
			dest = _dest_;
		}

		protected override void process()
		{
			ItemModeLogic.DoTelesport(this.roleid, BeanConverter.toVector3(this.dest), this.servertime, true);
		}

		public override int getType()
		{
			return 1441985;
		}

		public bool _validator_()
		{
			// Only dest has constraints to check; the time and id are accepted as they are.
			return this.dest._validator_();
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.servertime);
			_os_.marshal(this.roleid);
			_os_.marshal(this.dest);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.servertime = _os_.unmarshal_long();
			this.roleid = _os_.unmarshal_int();
			// Fills the existing dest in place, so dest must be non-null here.
			this.dest.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScTelesport)
			{
				ScTelesport scTelesport = (ScTelesport)_o1_;
				if (servertime != scTelesport.servertime)
				{
					return false;
				}
				if (roleid != scTelesport.roleid)
				{
					return false;
				}
				// Time and role are compared first, and dest decides only once both match.
				if (this.dest.Equals(scTelesport.dest))
				{
					return true;
				}
				return false;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int num = 0;
			// Only the low 32 bits of servertime enter the sum.
			num += (int)this.servertime;
			num += this.roleid;
			return num + this.dest.GetHashCode();
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(servertime).Append(",")
				.Append(roleid)
				.Append(",")
				.Append(this.dest)
				.Append(",")
				.Append(")")
				.ToString();
		}

		/// <summary>
		/// Orders by servertime, then roleid, then dest's own CompareTo, and the first nonzero
		/// result wins. For example, equal times with roles 5 and 9 give -4.
		/// </summary>
		public int CompareTo(ScTelesport _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int num = 0;
			num = (int)(this.servertime - _o_.servertime);
			if (num != 0)
			{
				return num;
			}
			num = this.roleid - _o_.roleid;
			if (num != 0)
			{
				return num;
			}
			num = this.dest.CompareTo(_o_.dest);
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
				return new ScTelesport();
			}
		}
	}
}
