/*
 * Message type 786433 wrapping one EquipGroup; when processed it goes first to
 * EquipManager.Response and then to RoleShow.OnProcess. Validation, serialization, equality,
 * hashing and text are all forwarded to the EquipGroup.
 */
namespace com.syvanex.equip {

	public class ScEquipGroup : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786433;
		public com.syvanex.equip.EquipGroup equipgroup;

		public ScEquipGroup()
		{
			// Starts with a fresh EquipGroup so unmarshal can fill it in place.
			this.equipgroup = new EquipGroup();
		}

		public ScEquipGroup(EquipGroup _equipgroup_)
		{
			this.equipgroup = _equipgroup_;
		}

		protected override void process()
		{
			
			// Both handlers receive this same instance, so any change the first makes to
			// equipgroup is what the second sees.
			EquipManager.Response(this);
			RoleShow.OnProcess(this);
			
		}

		public override int getType()
		{
			return 786433;
		}

		public bool _validator_()
		{
			if (!equipgroup._validator_()) return false;
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.equipgroup);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.equipgroup.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScEquipGroup)
			{
				com.syvanex.equip.ScEquipGroup _o_ = (com.syvanex.equip.ScEquipGroup)_o1_;
				if (!equipgroup.Equals(_o_.equipgroup)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.equipgroup.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.equipgroup).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScEquipGroup();
			}
		}
	}
}
