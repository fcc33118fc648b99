/*
 * Message type 786437 carrying tab, position and weaponid as three ints. Process checks
 * MainUI.mainUI first: when it evaluates false the message goes to MainUI.QueueMainUIProtocol and
 * nothing else happens; otherwise it goes to EquipManager.Response. Serialization, equality,
 * hashing and ordering all use tab, position, weaponid in that order.
 */
namespace com.syvanex.equip {

	public class ScEquipChange : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786437;
		public int tab;
		public int position;
		public int weaponid;

		public ScEquipChange()
		{
		}

		public ScEquipChange(int _tab_, int _position_, int _weaponid_)
		{
			this.tab = _tab_;
			this.position = _position_;
			this.weaponid = _weaponid_;
		}
		
		protected override void process()
		{
			// Queuing keeps EquipManager.Response from running while MainUI.mainUI is unavailable,
			// and the return keeps this call from also reaching that handler.
			if (!MainUI.mainUI)
			{
				MainUI.QueueMainUIProtocol(this);
				return;
			}
			
			EquipManager.Response(this);
			
		}

		public override int getType()
		{
			return 786437;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.tab);
			_os_.marshal(this.position);
			_os_.marshal(this.weaponid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.tab = _os_.unmarshal_int();
			this.position = _os_.unmarshal_int();
			this.weaponid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScEquipChange)
			{
				com.syvanex.equip.ScEquipChange _o_ = (com.syvanex.equip.ScEquipChange)_o1_;
				if (this.tab != _o_.tab) return false;
				if (this.position != _o_.position) return false;
				if (this.weaponid != _o_.weaponid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Sum of the three ints, so 1, 2, 300 hashes to 303.
			_h_ += this.tab;
			_h_ += this.position;
			_h_ += this.weaponid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.tab).Append(",");
			_sb_.Append(this.position).Append(",");
			_sb_.Append(this.weaponid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(com.syvanex.equip.ScEquipChange _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Compares tab, then position, then weaponid; the first nonzero difference is the
			// result.
			_c_ = this.tab - _o_.tab;
			if (0 != _c_) return _c_;
			_c_ = this.position - _o_.position;
			if (0 != _c_) return _c_;
			_c_ = this.weaponid - _o_.weaponid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScEquipChange();
			}
		}
	}
}
