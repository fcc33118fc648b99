/*
 * Reports that a role's weapon moved to an equipment position, as three integers serialized in the
 * order weapon, pos, roleid. Processing does nothing locally beyond passing the whole message to
 * ClientManager.Response.
 */
namespace com.syvanex.gclient
{
	
	public class ScEquipPosChange : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1442008;
		
		public int weapon;
		
		public int pos;
		
		public int roleid;
		
		public ScEquipPosChange()
		{
		}
		
		public ScEquipPosChange(int _weapon_, int _pos_, int _roleid_)
		{
			weapon = _weapon_;
			pos = _pos_;
			roleid = _roleid_;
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
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.weapon);
			_os_.marshal(this.pos);
			_os_.marshal(this.roleid);
			return _os_;
		}
		
		/// <summary>
		/// Reads the three ints in the same order marshal writes them. Since all three have the
		/// same type, swapping any pair would silently mix up the values.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.weapon = _os_.unmarshal_int();
			this.pos = _os_.unmarshal_int();
			this.roleid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScEquipPosChange)
			{
				ScEquipPosChange _o_ = (ScEquipPosChange)_o1_;
				if (this.weapon != _o_.weapon) return false;
				if (this.pos != _o_.pos) return false;
				if (this.roleid != _o_.roleid) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// A sum of the three fields, so the same values placed in different fields collide. For
		/// example, weapon 2, pos 3 and weapon 3, pos 2 with equal roleid both hash to 5 plus
		/// roleid.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.weapon;
			_h_ += this.pos;
			_h_ += this.roleid;
			return _h_;
		}
		
		/// <summary>
		/// Yields a parenthesised list with a trailing comma. For example, weapon 1, pos 2 and
		/// roleid 9 give (1,2,9,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.weapon).Append(",");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScEquipPosChange _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.weapon - _o_.weapon;
			if (0 != _c_) return _c_;
			_c_ = this.pos - _o_.pos;
			if (0 != _c_) return _c_;
			_c_ = this.roleid - _o_.roleid;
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
				return new ScEquipPosChange();
			}
		}
	}
}
