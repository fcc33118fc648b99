/*
 * Holds a single int id that is sent as one field, and process takes no action when the message
 * arrives. Equality, hashing, ordering and the text form all derive from id alone.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScSpawnAI : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1441902;

		public int id;

		public ScSpawnAI()
		{
		}

		public ScSpawnAI(int _id_)
		{
			id = _id_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			// Keep in step with PROTOCOL_TYPE, which holds the same number.
			return 1441902;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.id);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScSpawnAI)
			{
				ScSpawnAI scSpawnAI = (ScSpawnAI)_o1_;
				return this.id == scSpawnAI.id;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int result = 0;
			// The hash is the id itself, e.g. 12 hashes to 12.
			result += this.id;
			return result;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.id).Append(",").Append(")")
				.ToString();
		}

		public int CompareTo(ScSpawnAI _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int num = 0;
			// The sign of the id difference decides the order, e.g. 10 against 12 gives -2.
			num = this.id - _o_.id;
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
				return new ScSpawnAI();
			}
		}
	}
}
