/*
 * Message type 786503 carrying a part id and a list of byte results, routed to
 * PartCombineWindow.OnProcess when processed. The wire form is the int partid, then a compact
 * count, then one byte per result.
 */
namespace com.syvanex.equip {

	public class ScCombinePart : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786503;
		public int partid;
		public System.Collections.Generic.List<byte> results;

		public ScCombinePart()
		{
			// Starts empty so unmarshal has a list to append to after the Factory creates the
			// message.
			this.results = new System.Collections.Generic.List<byte>();
		}

		public ScCombinePart(int _partid_, System.Collections.Generic.List<byte> _results_)
		{
			this.partid = _partid_;
			this.results = _results_;
		}

		protected override void process()
		{
			
			PartCombineWindow.OnProcess(this);
			
		}

		public override int getType()
		{
			return 786503;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.partid);
			// The count is the number of single bytes that follow, so three results write the
			// count 3 and then three bytes.
			_os_.compact_uint32(this.results.Count);
			foreach (byte _v_ in results)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.partid = _os_.unmarshal_int();
			// Reads the count, then that many bytes, appending each to results; a count of 0
			// leaves the list as it was.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
			{
				byte _v_ = _os_.unmarshal_byte();
				this.results.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScCombinePart)
			{
				com.syvanex.equip.ScCombinePart _o_ = (com.syvanex.equip.ScCombinePart)_o1_;
				if (this.partid != _o_.partid) return false;
				if (!results.Equals(_o_.results)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.partid;
			_h_ += this.results.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.partid).Append(",");
			_sb_.Append(this.results).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScCombinePart();
			}
		}
	}
}
