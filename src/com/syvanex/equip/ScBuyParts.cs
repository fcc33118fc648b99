/*
 * Message type 786458 with two ints, diamond then part, handed to ResearchManager.Response when
 * processed. It only carries and serializes the values; their meaning is left to the handler.
 */
namespace com.syvanex.equip {

	public class ScBuyParts : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786458;
		public int diamond;
		public int part;

		public ScBuyParts()
		{
		}

		public ScBuyParts(int _diamond_, int _part_)
		{
			this.diamond = _diamond_;
			this.part = _part_;
		}

		protected override void process()
		{
			
			ResearchManager.Response(this);
			
		}

		public override int getType()
		{
			return 786458;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// diamond is written before part, and unmarshal must read them in the same order.
			_os_.marshal(this.diamond);
			_os_.marshal(this.part);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.diamond = _os_.unmarshal_int();
			this.part = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScBuyParts)
			{
				com.syvanex.equip.ScBuyParts _o_ = (com.syvanex.equip.ScBuyParts)_o1_;
				if (this.diamond != _o_.diamond) return false;
				if (this.part != _o_.part) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Sum of both fields: diamond 50, part 3 hashes to 53.
			_h_ += this.diamond;
			_h_ += this.part;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			// Prints as diamond and part, each followed by a comma, e.g. "(50,3,)".
			_sb_.Append("(");
			_sb_.Append(this.diamond).Append(",");
			_sb_.Append(this.part).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(com.syvanex.equip.ScBuyParts _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by diamond, then by part; (50,3) against (50,1) returns 3 - 1 = 2.
			_c_ = this.diamond - _o_.diamond;
			if (0 != _c_) return _c_;
			_c_ = this.part - _o_.part;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScBuyParts();
			}
		}
	}
}
