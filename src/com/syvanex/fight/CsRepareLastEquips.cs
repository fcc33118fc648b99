/*
 * Defines fight message 1245216, which has no fields, so only its type number identifies it.
 * marshal and unmarshal write and read nothing and return the stream unchanged. Every instance
 * equals every other, hashes to 0, prints as "()" and compares as 0. The Factory supplies fresh
 * instances.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsRepareLastEquips : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245216;
		
		public CsRepareLastEquips()
		{
		}
		
		protected override void process()
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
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
			if (_o1_ == this) return true;
			if (_o1_ is CsRepareLastEquips)
			{
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsRepareLastEquips();
			}
		}
		
		public int CompareTo(CsRepareLastEquips _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			return _c_;
		}
	}
}
