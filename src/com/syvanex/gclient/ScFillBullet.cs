/*
 * Tells the client that a role is refilling the weapon at a given weapon position. Processing
 * forwards both integers to ClientManager.FillBullet with no check on level state.
 */
namespace com.syvanex.gclient
{
	
	public class ScFillBullet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441935;
		
		public int roleid;
		
		public int weaponpos;
		
		public ScFillBullet()
		{
		}
		
		public ScFillBullet(int _roleid_, int _weaponpos_)
		{
			roleid = _roleid_;
			weaponpos = _weaponpos_;
		}
		
		protected override void process()
		{
			ClientManager.FillBullet (roleid, weaponpos);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		/// <summary>
		/// No field has constraints to check, so every instance is valid.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The field order on the wire is roleid then weaponpos, and unmarshal must read them
			// back in that order.
			_os_.marshal(this.roleid);
			_os_.marshal(this.weaponpos);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.weaponpos = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScFillBullet)
			{
				ScFillBullet _o_ = (ScFillBullet)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.weaponpos != _o_.weaponpos) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// For example, roleid 4 with weaponpos 1 hashes to 5, and roleid 1 with weaponpos 4 hashes
		/// to the same value.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.weaponpos;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.weaponpos).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		/// <summary>
		/// Compares lexicographically over roleid, then weaponpos, and returns the raw difference.
		/// For example, roleid 3 against 5 returns -2.
		/// </summary>
		public int CompareTo(ScFillBullet _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.weaponpos - _o_.weaponpos;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScFillBullet();
			}
		}
	}
}
