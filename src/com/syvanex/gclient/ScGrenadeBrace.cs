/*
 * Reports a grenade operation by a role as two integers, roleid and opertype. Processing passes
 * the whole message to ClientManager.Response, and the class itself does not interpret opertype.
 */
namespace com.syvanex.gclient
{
	
	public class ScGrenadeBrace : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1442026;
		
		public int roleid;
		
		public int opertype;
		
		public ScGrenadeBrace()
		{
		}
		
		public ScGrenadeBrace(int _roleid_, int _opertype_)
		{
			roleid = _roleid_;
			opertype = _opertype_;
		}
		
		protected override void process()
		{
			ClientManager.Response(this);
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
		/// Writes roleid then opertype; unmarshal reads them back in the same order.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.opertype);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.opertype = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGrenadeBrace)
			{
				ScGrenadeBrace _o_ = (ScGrenadeBrace)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.opertype != _o_.opertype) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// For example, roleid 6 and opertype 1 hash to 7.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.opertype;
			return _h_;
		}
		
		/// <summary>
		/// For example, the same values give (6,1,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.opertype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		/// <summary>
		/// roleid decides first and opertype breaks ties. For example, equal roleid with opertype 1
		/// against 3 returns -2.
		/// </summary>
		public int CompareTo(ScGrenadeBrace _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.opertype - _o_.opertype;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		/// <summary>
		/// Create returns a fresh instance with both fields set to 0, ready for unmarshal to
		/// overwrite.
		/// </summary>
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScGrenadeBrace();
			}
		}
	}
}
