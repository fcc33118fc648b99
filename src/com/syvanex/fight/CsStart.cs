/*
 * Fight message 1245200 carrying a single int id, which marshal writes and unmarshal reads as one
 * int. Equals, GetHashCode and CompareTo all use id alone. The Factory yields empty instances that
 * unmarshal fills.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsStart : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245200;
		
		public int id;
		
		public CsStart()
		{
		}
		
		public CsStart(int _id_)
		{
			id = _id_;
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
			_os_.marshal(this.id);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsStart)
			{
				var _o_ = (CsStart)_o1_;
				if (id != _o_.id) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			// The hash equals id, so id 12 hashes to 12.
			__h += id;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(id).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsStart();
			}
		}
		
		/// <summary>
		/// Returns this id minus the other's: 10 against 4 gives 6, so this instance sorts after
		/// the other.
		/// </summary>
		public int CompareTo(CsStart _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
