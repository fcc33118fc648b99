/*
 * Carries three integers, tab, position and weaponid, in a message whose process body is empty.
 * marshal and unmarshal use that order for the stream layout, and equality needs all three to
 * match. CompareTo ranks by tab, then position, then weaponid.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsEquip
	public class CsEquip : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786435;

		public int tab;
		public int position;
		public int weaponid;

		public CsEquip() { }
		public CsEquip(int _tab_, int _position_, int _weaponid_) 
		{
			this.tab = _tab_;
			this.position = _position_;
			this.weaponid = _weaponid_;
		}

		protected override void process() 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new CsEquip();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(tab);
			_os_.marshal(position);
			_os_.marshal(weaponid);
			return _os_;
		}

		/// <summary>
		/// Reads the fields back in the order marshal wrote them; reordering only one of the two
		/// methods would put each value in the wrong field.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			tab = _os_.unmarshal_int();
			position = _os_.unmarshal_int();
			weaponid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsEquip) 
			{
				CsEquip _o_ = (CsEquip)_o1_;
				if (tab != _o_.tab) return false;
				if (position != _o_.position) return false;
				if (weaponid != _o_.weaponid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds all three fields, so tab 1, position 2 and weaponid 30 hash to 33.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += tab;
			_h_ += position;
			_h_ += weaponid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(tab).Append(",");
			_sb_.Append(position).Append(",");
			_sb_.Append(weaponid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns the first non-zero difference in the order tab, position, weaponid, so (1,2,30)
		/// against (1,2,25) returns 5.
		/// </summary>
		public int CompareTo(CsEquip _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = tab - _o_.tab;
			if (0 != _c_) return _c_;
			_c_ = position - _o_.position;
			if (0 != _c_) return _c_;
			_c_ = weaponid - _o_.weaponid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsEquip
//GEN-END:xio.CsEquip
} // namespace com.syvanex.equip
