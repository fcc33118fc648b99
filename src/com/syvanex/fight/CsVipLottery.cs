/*
 * Fight message 1245238 that sends one int, viplevel. marshal writes it, unmarshal reads it back
 * as one int, and the Factory creates the blank instances that unmarshal fills. Equality, hash and
 * ordering are all taken from viplevel alone.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsVipLottery : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245238;
		
		public int viplevel;
		
		public CsVipLottery()
		{
		}
		
		public CsVipLottery(int _viplevel_)
		{
			viplevel = _viplevel_;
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
			// The body is just this one int, and unmarshal must read exactly one int to stay
			// aligned with the stream.
			_os_.marshal(this.viplevel);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			viplevel = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsVipLottery)
			{
				var _o_ = (CsVipLottery)_o1_;
				if (viplevel != _o_.viplevel) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			__h += viplevel;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(viplevel).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsVipLottery();
			}
		}
		
		/// <summary>
		/// Returns the difference of the viplevel values: level 3 against level 5 gives -2, which
		/// places this instance first.
		/// </summary>
		public int CompareTo(CsVipLottery _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			_c_ = viplevel - _o_.viplevel;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
