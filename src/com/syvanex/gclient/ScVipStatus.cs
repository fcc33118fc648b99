/*
 * Carries one int, isvip, and on receipt passes it to ClientManager.VIPStatus. It is sent as a
 * single int, and equality, hashing and ordering compare that value directly.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScVipStatus : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1441950;

		public int isvip;

		public ScVipStatus()
		{
		}

		public ScVipStatus(int _isvip_)
		{
			isvip = _isvip_;
		}

		protected override void process()
		{
			// The raw int is passed on without being mapped to a bool, so whatever value arrives
			// reaches VIPStatus unchanged.
			ClientManager.VIPStatus(this.isvip);
		}

		public override int getType()
		{
			return 1441950;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.isvip);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.isvip = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScVipStatus)
			{
				ScVipStatus scVipStatus = (ScVipStatus)_o1_;
				return this.isvip == scVipStatus.isvip;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int result = 0;
			// The hash is the value itself, e.g. 1 hashes to 1.
			result += this.isvip;
			return result;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.isvip).Append(",").Append(")")
				.ToString();
		}

		public int CompareTo(ScVipStatus _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int num = 0;
			// For example, 1 against 0 gives 1, which places this instance after the other.
			num = this.isvip - _o_.isvip;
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
				return new ScVipStatus();
			}
		}
	}
}
