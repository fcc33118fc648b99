/*
 * Fight message 1245226 with a role id and an enabled value, written as two ints in that order and
 * read back in that order. On receipt, process hands the instance to RankManager.Response. Equals,
 * GetHashCode and CompareTo use roleid and then enabled. The Factory makes empty instances to read
 * into.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
	// 开启自己的邀请状态
	public class RankEnableInvite : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245226;
		
		public int roleid;
		public int enabled;
		
		public RankEnableInvite()
		{
		}
		
		public RankEnableInvite(int _roleid_, int _enabled_)
		{
			roleid = _roleid_;
			enabled = _enabled_;
		}
		
		protected override void process()
		{
			// This method only forwards the instance, and all the handling is in RankManager.
			RankManager.Response(this);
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
			_os_.marshal(this.roleid);
			_os_.marshal(this.enabled);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			enabled = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is RankEnableInvite)
			{
				var _o_ = (RankEnableInvite)_o1_;
				if (roleid != _o_.roleid) return false;
				if (enabled != _o_.enabled) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			var __h = 0;
			// Sum of the two ints, so roleid 100 with enabled 1 hashes to 101.
			__h += roleid;
			__h += enabled;
			return __h;
		}
		
		public override string ToString()
		{
			var __sb = new StringBuilder();
			__sb.Append("(");
			__sb.Append(roleid).Append(",");
			__sb.Append(enabled).Append(",");
			__sb.Append(")");
			return __sb.ToString();
		}
		
		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new RankEnableInvite();
			}
		}
		
		public int CompareTo(RankEnableInvite _o_)
		{
			if (_o_ == this) return 0;
			var _c_ = 0;
			// When roleid is the same, the enabled values decide: 1 against 0 gives 1.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = enabled - _o_.enabled;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
