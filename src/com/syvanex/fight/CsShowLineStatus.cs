/*
 * Field-less fight message 1245207 with an empty body, so marshal and unmarshal leave the stream
 * untouched and return it. Any two instances are equal, hash to 0, print as "()" and compare as 0.
 * The Factory supplies new instances for the reader.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsShowLineStatus : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245207;
		
		public CsShowLineStatus()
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
		
		/// <summary>
		/// Nothing is written, so only the type number distinguishes this message.
		/// </summary>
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
			if (_o1_ is CsShowLineStatus)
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
				return new CsShowLineStatus();
			}
		}
		
		public int CompareTo(CsShowLineStatus _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			return _c_;
		}
	}
}
