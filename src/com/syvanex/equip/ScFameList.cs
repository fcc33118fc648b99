/*
 * Message type 786454 carrying an int-to-int dictionary, fames, plus bigresearchtimes and cost,
 * handed to ResearchManager.Response when processed. On the wire the dictionary comes first as a
 * compact count followed by key and value int pairs, and then the two ints.
 */
namespace com.syvanex.equip {

	public class ScFameList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786454;
		public System.Collections.Generic.Dictionary<int, int> fames;
		public int bigresearchtimes;
		public int cost;

		public ScFameList()
		{
			// Starts empty so unmarshal has a dictionary to add into.
			this.fames = new System.Collections.Generic.Dictionary<int, int>();
		}

		public ScFameList(System.Collections.Generic.Dictionary<int, int> _fames_, int _bigresearchtimes_, int _cost_)
		{
			this.fames = _fames_;
			this.bigresearchtimes = _bigresearchtimes_;
			this.cost = _cost_;
		}

		protected override void process()
		{
			
			ResearchManager.Response(this);
			
		}

		public override int getType()
		{
			return 786454;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(this.fames.Count);
			// Pairs are written in the dictionary's enumeration order; the reader rebuilds by key,
			// so that order carries no meaning.
			foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in fames)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			_os_.marshal(this.bigresearchtimes);
			_os_.marshal(this.cost);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Each pair goes in with Add, so a key repeated in the stream, or already in fames,
			// throws ArgumentException before bigresearchtimes and cost are read. A count of 0
			// skips straight to those two ints.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
			{
				int _k_;
				_k_ = _os_.unmarshal_int();
				int _v_;
				_v_ = _os_.unmarshal_int();
				this.fames.Add(_k_, _v_);
			}
			this.bigresearchtimes = _os_.unmarshal_int();
			this.cost = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScFameList)
			{
				com.syvanex.equip.ScFameList _o_ = (com.syvanex.equip.ScFameList)_o1_;
				if (!fames.Equals(_o_.fames)) return false;
				if (this.bigresearchtimes != _o_.bigresearchtimes) return false;
				if (this.cost != _o_.cost) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.fames.GetHashCode();
			// The two ints are added onto the dictionary's hash.
			_h_ += this.bigresearchtimes;
			_h_ += this.cost;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.fames).Append(",");
			_sb_.Append(this.bigresearchtimes).Append(",");
			_sb_.Append(this.cost).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScFameList();
			}
		}
	}
}
