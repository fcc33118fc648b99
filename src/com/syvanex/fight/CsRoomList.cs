/*
 * Fight message 1245209 holding one int, lineidx, which marshal writes and unmarshal reads back as
 * a single int. Equality, hashing and ordering all reduce to that one value. The Factory gives
 * blank instances for unmarshal to fill.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	public class CsRoomList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245209;
		
		public int lineidx;
		
		public CsRoomList()
		{
		}
		
		public CsRoomList(int _lineidx_)
		{
			lineidx = _lineidx_;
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
			_os_.marshal(this.lineidx);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			lineidx = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsRoomList)
			{
				var _o_ = (CsRoomList)_o1_;
				if (lineidx != _o_.lineidx) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			// The hash is lineidx itself, so lineidx 4 hashes to 4.
			__h += lineidx;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(lineidx).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new CsRoomList();
			}
		}
		
		/// <summary>
		/// Returns this lineidx minus the other's: 2 against 5 gives -3, meaning this instance
		/// sorts first.
		/// </summary>
		public int CompareTo(CsRoomList _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			_c_ = lineidx - _o_.lineidx;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
