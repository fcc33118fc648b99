/*
 * Message type 786438 naming a tab and a position as two ints, handed to EquipManager.Response
 * when processed. Serialization, equality, hashing and ordering all take the fields in the order
 * tab, position.
 */
namespace com.syvanex.equip {

	public class ScDeEquip : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786438;
		public int tab;
		public int position;

		public ScDeEquip()
		{
		}

		public ScDeEquip(int _tab_, int _position_)
		{
			this.tab = _tab_;
			this.position = _position_;
		}

		protected override void process()
		{
			
			EquipManager.Response(this);
			
		}

		public override int getType()
		{
			return 786438;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// tab goes first, then position; unmarshal depends on this order.
			_os_.marshal(this.tab);
			_os_.marshal(this.position);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.tab = _os_.unmarshal_int();
			this.position = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScDeEquip)
			{
				com.syvanex.equip.ScDeEquip _o_ = (com.syvanex.equip.ScDeEquip)_o1_;
				if (this.tab != _o_.tab) return false;
				if (this.position != _o_.position) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Summed hash: tab 2, position 5 and tab 5, position 2 both give 7, which is allowed
			// because Equals still tells them apart.
			_h_ += this.tab;
			_h_ += this.position;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Output looks like "(2,5,)".
			_sb_.Append(this.tab).Append(",");
			_sb_.Append(this.position).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(com.syvanex.equip.ScDeEquip _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by tab and only then by position: (2,5) against (2,1) returns 4.
			_c_ = this.tab - _o_.tab;
			if (0 != _c_) return _c_;
			_c_ = this.position - _o_.position;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScDeEquip();
			}
		}
	}
}
