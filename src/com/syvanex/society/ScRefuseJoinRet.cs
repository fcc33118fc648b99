/*
 * Carries a role id and a return code as two integers, written and read in that order, and passes
 * itself to SocietyManager.Response when processed. Besides value equality and hashing, it offers
 * an ordering by roleid and then by retcode.
 */
using com.syvanex.io;
using com.syvanex;
using xio;
using System.Text;
namespace com.syvanex.society
{
	/*
	roleid:角色id
	retcode:一:已经加入帮派,二:无
	*/
	public class ScRefuseJoinRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310747;
		/// <summary>
		/// Named value 1 for retcode, for callers to compare against.
		/// </summary>
		public const int ERR_JOINED = 1;
		public int roleid;
		public   int retcode;

		/// <summary>
		/// Leaves both fields at 0; with only int fields there is nothing to create before
		/// unmarshal overwrites them.
		/// </summary>
		public ScRefuseJoinRet()
		{
		}

		public ScRefuseJoinRet(int _roleid_, int _retcode_)
		{
			this.roleid = _roleid_;
			this.retcode = _retcode_;
		}

		protected override void process()
        {
			// protocol handle
			SocietyManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true
			;
		}


		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.retcode);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.retcode = _os_.unmarshal_int();
			return _os_;
		}

		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRefuseJoinRet)
			{
				ScRefuseJoinRet _o_ = (ScRefuseJoinRet)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.retcode != _o_.retcode) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += this.roleid;
			// A plain sum of the two ints, so (1,2) and (2,1) share the hash 3; Equals still tells
			// them apart.
			__h__ += this.retcode;
			return __h__;
		}
		                
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(roleid).Append(",");
			__sb__.Append(retcode).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
		/*
		 * @return 0 if _o1_  == _o2_
					>0 if _o1_  > _o2_
					<0 if _o1_  < _o2_
		*/
		public int CompareTo(ScRefuseJoinRet _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The roleid difference decides first: roleid 5 against 3 gives 2, and a positive
			// result means this instance sorts after the other.
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			// Reached only when both fields match, so the result is 0.
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScRefuseJoinRet();
			}
		}
	}
}
