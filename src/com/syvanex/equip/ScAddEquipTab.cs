/*
 * Wraps one Equip value as message type 786440 and passes itself to EquipManager.Response when
 * processed. All payload work is forwarded to that Equip: validation, serialization, equality,
 * hashing and text.
 */
namespace com.syvanex.equip {

	public class ScAddEquipTab : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786440;
		public Equip equips;

		public ScAddEquipTab()
		{
			// Creates an Equip so unmarshal has an object to fill after the Factory builds an
			// empty message.
			this.equips = new Equip();
		}

		public ScAddEquipTab(Equip _equips_)
		{
			this.equips = _equips_;
		}

		protected override void process()
		{
			
			EquipManager.Response(this);
			
		}

		public override int getType()
		{
			return 786440;
		}

		public bool _validator_()
		{
			// The message is valid only when the wrapped Equip reports itself valid.
			if (!equips._validator_()) return false;
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.equips);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Fills the existing Equip in place rather than replacing it.
			this.equips.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScAddEquipTab)
			{
				ScAddEquipTab _o_ = (ScAddEquipTab)_o1_;
				if (!equips.Equals(_o_.equips)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.equips.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.equips).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScAddEquipTab();
			}
		}
	}
}
