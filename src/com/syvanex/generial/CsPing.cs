/*
 * A message with no fields: marshal and unmarshal leave the stream untouched, and process does
 * nothing when it arrives. Any two instances are equal, hash to 0 and compare as 0.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.generial
{
	public class CsPing : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 720899;

		public CsPing()
		{
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			// The body is empty, so this type number alone distinguishes the message.
			return 720899;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			// With no fields to compare, any CsPing matches.
			if (_o1_ is CsPing)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int result = 0;
			return result;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(")")
				.ToString();
		}

		public int CompareTo(CsPing _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int result = 0;
			return result;
		}

		public new class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsPing();
			}
		}
	}
}
