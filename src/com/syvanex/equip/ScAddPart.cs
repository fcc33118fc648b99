/*
 * Message type 786497 carrying a gun id and a part id as two ints, routed to PartWindow.OnProcess
 * when processed. Equality, ordering and hashing all use both fields.
 */
namespace com.syvanex.equip {

	public class ScAddPart : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786497;
		public int gunid;
		public int partid;

		public ScAddPart()
		{
		}

		public ScAddPart(int _gunid_, int _partid_)
		{
			this.gunid = _gunid_;
			this.partid = _partid_;
		}

		protected override void process()
		{
			
			PartWindow.OnProcess(this);
			
		}

		public override int getType()
		{
			return 786497;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// gunid goes on the wire before partid, and unmarshal reads them back in that order.
			_os_.marshal(this.gunid);
			_os_.marshal(this.partid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.gunid = _os_.unmarshal_int();
			this.partid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScAddPart)
			{
				com.syvanex.equip.ScAddPart _o_ = (com.syvanex.equip.ScAddPart)_o1_;
				if (this.gunid != _o_.gunid) return false;
				if (this.partid != _o_.partid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the plain sum, so gunid 3, partid 4 and gunid 4, partid 3 both hash to
			// 7; sums past int.MaxValue wrap unless checked arithmetic is enabled.
			_h_ += this.gunid;
			_h_ += this.partid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.gunid).Append(",");
			_sb_.Append(this.partid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by gunid first and only on a tie by partid, returning the difference: (5,2)
		/// against (5,9) gives 2 - 9 = -7.
		/// </summary>
		public int CompareTo(com.syvanex.equip.ScAddPart _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.gunid - _o_.gunid;
			if (0 != _c_) return _c_;
			_c_ = this.partid - _o_.partid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScAddPart();
			}
		}
	}
}
