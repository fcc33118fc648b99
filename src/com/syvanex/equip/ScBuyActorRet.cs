/*
 * Message type 786446 carrying id, desttime and retcode as three ints, handed whole to
 * EquipManager.Response when processed. The message itself does not interpret retcode or desttime;
 * it only carries, compares and serializes them.
 */
namespace com.syvanex.equip {

	public class ScBuyActorRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786446;
		public int id;
		public int desttime;
		public int retcode;

		/// <summary>
		/// Used by the Factory; every field stays 0 until unmarshal overwrites it.
		/// </summary>
		public ScBuyActorRet()
		{
		}

		public ScBuyActorRet(int _id_, int _desttime_, int _retcode_)
		{
			this.id = _id_;
			this.desttime = _desttime_;
			this.retcode = _retcode_;
		}

		protected override void process()
		{
			
			EquipManager.Response(this);
			
		}

		public override int getType()
		{
			return 786446;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Writes id, desttime and retcode in that order; unmarshal and whatever sends this
			// message must use the same sequence, or each value lands in the wrong field.
			_os_.marshal(this.id);
			_os_.marshal(this.desttime);
			_os_.marshal(this.retcode);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			this.desttime = _os_.unmarshal_int();
			this.retcode = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScBuyActorRet)
			{
				com.syvanex.equip.ScBuyActorRet _o_ = (com.syvanex.equip.ScBuyActorRet)_o1_;
				if (this.id != _o_.id) return false;
				if (this.desttime != _o_.desttime) return false;
				if (this.retcode != _o_.retcode) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Plain sum of the three fields, so 2, 100, 0 hashes to 102; equal messages always
			// give equal sums, as Equals requires.
			_h_ += this.id;
			_h_ += this.desttime;
			_h_ += this.retcode;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.id).Append(",");
			_sb_.Append(this.desttime).Append(",");
			_sb_.Append(this.retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(com.syvanex.equip.ScBuyActorRet _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by id, then desttime, then retcode, returning the first nonzero difference,
			// or 0 when all three match.
			_c_ = this.id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = this.desttime - _o_.desttime;
			if (0 != _c_) return _c_;
			_c_ = this.retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScBuyActorRet();
			}
		}
	}
}
