/*
 * Carries a single int id as network message type 786479 and hands itself to EquipManager.Response
 * when processed. The Factory builds an empty instance so the stream reader can fill it through
 * unmarshal before process runs.
 */
namespace com.syvanex.equip {

	public class ScActorExpire : xio.Protocol
	{
		/// <summary>
		/// getType returns this same number as a literal, so changing one means changing the other.
		/// </summary>
		public const int PROTOCOL_TYPE = 786479;
		public int id;

		public ScActorExpire()
		{
		}

		public ScActorExpire(int _id_)
		{
			this.id = _id_;
		}

		protected override void process()
		{
			
			EquipManager.Response(this);
			
		}

		public override int getType()
		{
			return 786479;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.id);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Reads exactly what marshal writes, one int, so the two must keep the same order and
			// width.
			this.id = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScActorExpire)
			{
				com.syvanex.equip.ScActorExpire _o_ = (com.syvanex.equip.ScActorExpire)_o1_;
				if (this.id != _o_.id) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.id;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the id followed by a comma, so id 7 gives "(7,)".
			_sb_.Append(this.id).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(com.syvanex.equip.ScActorExpire _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.id - _o_.id;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new com.syvanex.equip.ScActorExpire();
			}
		}
	}
}
