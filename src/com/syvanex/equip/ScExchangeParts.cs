/*
 * Message type 786492 carrying one int result, res, which process reduces to a success flag for
 * DepotManager.OnChipExchangeRes.
 */
namespace com.syvanex.equip {

	public class ScExchangeParts : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786492;
		/// <summary>
		/// Named negative values of res; process treats them, like any value not above zero, as
		/// failure.
		/// </summary>
		public const int ERR_NODIAMOND = -1;
		public const int ERR_NOPARTS = -2;
		public int res;

		public ScExchangeParts()
		{
		}

		public ScExchangeParts(int _res_)
		{
			this.res = _res_;
		}

		protected override void process()
		{
			
			// Only res greater than 0 counts as success: 5 passes true, while 0, ERR_NODIAMOND
			// (-1) and ERR_NOPARTS (-2) all pass false, so the handler cannot tell these cases
			// apart.
			DepotManager.OnChipExchangeRes(res > 0);
			
		}

		public override int getType()
		{
			return 786492;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// res travels as a single int, read back by unmarshal the same way.
			_os_.marshal(this.res);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.res = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScExchangeParts)
			{
				com.syvanex.equip.ScExchangeParts _o_ = (com.syvanex.equip.ScExchangeParts)_o1_;
				if (this.res != _o_.res) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.res;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.res).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(com.syvanex.equip.ScExchangeParts _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.res - _o_.res;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScExchangeParts();
			}
		}
	}
}
