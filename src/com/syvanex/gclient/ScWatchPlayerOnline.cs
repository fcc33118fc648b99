/*
 * Reports a player's online value together with role id, name, VIP level and month card value, and
 * on receipt hands them to WarTalker.Recv. On the wire the order is online, roleid, name as
 * UTF-16, viplevel, monthcard, while Recv takes them in a different order. ToString prints the
 * length of the name, not its text.
 */
using System;
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScWatchPlayerOnline : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1441956;

		public int online;

		public int roleid;

		public string name;

		public int viplevel;

		public int monthcard;

		public ScWatchPlayerOnline()
		{
			// Starts name as an empty string so that Equals, GetHashCode and ToString, which all
			// call members on name, work on a fresh instance.
			name = string.Empty;
		}

		public ScWatchPlayerOnline(int _online_, int _roleid_, string _name_, int _viplevel_, int _monthcard_)
		{
			online = _online_;
			roleid = _roleid_;
			name = _name_;
			viplevel = _viplevel_;
			monthcard = _monthcard_;
		}

		protected override void process()
		{
			// The argument order differs from the field order: monthcard goes before viplevel, and
			// online comes last.
			WarTalker.Recv(this.roleid, this.name, this.monthcard, this.viplevel, this.online);
		}

		public override int getType()
		{
			return 1441956;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.online);
			_os_.marshal(this.roleid);
			// The name is encoded as UTF-16. unmarshal names the same encoding, and the two must
			// stay matched.
			_os_.marshal(this.name, "utf-16");
			_os_.marshal(this.viplevel);
			_os_.marshal(this.monthcard);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.online = _os_.unmarshal_int();
			this.roleid = _os_.unmarshal_int();
			// Reads in the same order marshal writes, with the name between roleid and viplevel.
			this.name = _os_.unmarshal_String("utf-16");
			this.viplevel = _os_.unmarshal_int();
			this.monthcard = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScWatchPlayerOnline)
			{
				ScWatchPlayerOnline scWatchPlayerOnline = (ScWatchPlayerOnline)_o1_;
				if (online != scWatchPlayerOnline.online)
				{
					return false;
				}
				if (roleid != scWatchPlayerOnline.roleid)
				{
					return false;
				}
				if (!name.Equals(scWatchPlayerOnline.name))
				{
					return false;
				}
				if (viplevel != scWatchPlayerOnline.viplevel)
				{
					return false;
				}
				if (monthcard != scWatchPlayerOnline.monthcard)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int num = 0;
			num += this.online;
			num += this.roleid;
			// The name contributes through string.GetHashCode, so equal names add equal amounts.
			num += this.name.GetHashCode();
			num += this.viplevel;
			return num + this.monthcard;
		}

		public override string ToString()
		{
			// Writes T followed by the name length, so a three-letter name shows as T3.
			return new StringBuilder().Append("(").Append(online)
				.Append(",")
				.Append(roleid)
				.Append(",")
				.Append("T")
				.Append(this.name.Length)
				.Append(",")
				.Append(viplevel)
				.Append(",")
				.Append(monthcard)
				.Append(",")
				.Append(")")
				.ToString();
		}

		public new class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScWatchPlayerOnline();
			}
		}
	}
}
