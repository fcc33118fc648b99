/*
 * Ends a bullet refill for a role's weapon position and carries a third integer, finishtimes. All
 * three integers go on the wire in the order roleid, weaponpos, finishtimes. Processing forwards
 * them unchanged to ClientManager.FillBulletStop.
 */
namespace com.syvanex.gclient
{
	
	public class ScFillBulletStop : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441946;
		
		public int roleid;
		
		public int weaponpos;
		
		public int finishtimes;
		
		public ScFillBulletStop()
		{
		}
		
		public ScFillBulletStop(int _roleid_, int _weaponpos_, int _finishtimes_)
		{
			roleid = _roleid_;
			weaponpos = _weaponpos_;
			finishtimes = _finishtimes_;
		}
		
		/// <summary>
		/// There is no level guard here: the call happens whenever the message is processed.
		/// </summary>
		protected override void process()
		{
			ClientManager.FillBulletStop (roleid, weaponpos, finishtimes);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.weaponpos);
			_os_.marshal(this.finishtimes);
			return _os_;
		}
		
		/// <summary>
		/// Must stay in lockstep with marshal. Adding a field means adding it to both methods at
		/// the same position.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.weaponpos = _os_.unmarshal_int();
			this.finishtimes = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScFillBulletStop)
			{
				ScFillBulletStop _o_ = (ScFillBulletStop)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.weaponpos != _o_.weaponpos) return false;
				if (this.finishtimes != _o_.finishtimes) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// For example, roleid 2, weaponpos 1 and finishtimes 3 sum to 6.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.weaponpos;
			_h_ += this.finishtimes;
			return _h_;
		}
		
		/// <summary>
		/// For example, the same values print as (2,1,3,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.weaponpos).Append(",");
			_sb_.Append(this.finishtimes).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		/// <summary>
		/// Checks roleid, then weaponpos, then finishtimes, stopping at the first difference. For
		/// example, with roleid and weaponpos equal, finishtimes 3 against 1 returns 2.
		/// </summary>
		public int CompareTo(ScFillBulletStop _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.weaponpos - _o_.weaponpos;
			if (0 != _c_) return _c_;
			_c_ = this.finishtimes - _o_.finishtimes;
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
				return new ScFillBulletStop();
			}
		}
	}
}
