/*
 * Message type 786494 carrying a list of GunPart entries, handed to PartWindow.OnProcess when
 * processed. On the wire the list is a compact count followed by each GunPart's own encoding, and
 * validation passes only when every entry validates.
 */
namespace com.syvanex.equip {

	public class ScAllGunParts : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786494;
		public System.Collections.Generic.List<com.syvanex.equip.GunPart> guns;

		public ScAllGunParts()
		{
			// Starts with an empty list, which unmarshal appends into.
			this.guns = new System.Collections.Generic.List<com.syvanex.equip.GunPart>();
		}

		public ScAllGunParts(System.Collections.Generic.List<com.syvanex.equip.GunPart> _guns_)
		{
			this.guns = _guns_;
		}

		protected override void process()
		{
			
			PartWindow.OnProcess(this);
			
		}

		public override int getType()
		{
			return 786494;
		}

		public bool _validator_()
		{
			foreach (com.syvanex.equip.GunPart _v_ in guns)
			{
				if (!_v_._validator_()) return false;
			}
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The compact count comes first so the reader knows how many GunPart encodings follow.
			_os_.compact_uint32(this.guns.Count);
			foreach (com.syvanex.equip.GunPart _v_ in guns)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Each pass builds a new GunPart, lets it read itself and appends it; a count of 0
			// adds nothing, and entries already in the list stay ahead of the ones read.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
			{
				com.syvanex.equip.GunPart _v_ = new com.syvanex.equip.GunPart();
				_v_.unmarshal(_os_);
				this.guns.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScAllGunParts)
			{
				com.syvanex.equip.ScAllGunParts _o_ = (com.syvanex.equip.ScAllGunParts)_o1_;
				if (!guns.Equals(_o_.guns)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.guns.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.guns).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScAllGunParts();
			}
		}
	}
}
