/*
 * Message type 786501 carrying gunid as an int and pos as a single byte, routed to
 * PartWindow.OnProcess when processed. Equality, hashing and ordering use both fields.
 */
namespace com.syvanex.equip {

	public class ScDestroyPart : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786501;
		public int gunid;
		/// <summary>
		/// As a byte, pos holds 0 to 255 and travels as one byte rather than an int.
		/// </summary>
		public byte pos;

		public ScDestroyPart()
		{
		}

		public ScDestroyPart(int _gunid_, byte _pos_)
		{
			this.gunid = _gunid_;
			this.pos = _pos_;
		}

		protected override void process()
		{
			
			PartWindow.OnProcess(this);
			
		}

		public override int getType()
		{
			return 786501;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.gunid);
			_os_.marshal(this.pos);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.gunid = _os_.unmarshal_int();
			// Must mirror marshal: an int for gunid, then one byte for pos; reading pos as an int
			// would shift every later read.
			this.pos = _os_.unmarshal_byte();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScDestroyPart)
			{
				com.syvanex.equip.ScDestroyPart _o_ = (com.syvanex.equip.ScDestroyPart)_o1_;
				if (this.gunid != _o_.gunid) return false;
				if (this.pos != _o_.pos) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.gunid;
			// The byte is widened to int before adding, so gunid 10, pos 3 hashes to 13.
			_h_ += this.pos;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.gunid).Append(",");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(com.syvanex.equip.ScDestroyPart _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.gunid - _o_.gunid;
			if (0 != _c_) return _c_;
			// Both bytes are promoted to int, so the difference can be negative: after equal
			// gunids, pos 1 against pos 4 gives -3.
			_c_ = this.pos - _o_.pos;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScDestroyPart();
			}
		}
	}
}
