/*
 * Reports the outcome of a purchase: an id, a retcode, and gold, gem and honor values, all as
 * ints. Once unmarshal has filled them, process passes the whole message to DepotManager.Response.
 * Equality, hashing, printing and ordering all walk the five fields in the same order as the wire
 * form.
 */
namespace com.syvanex.shop
{
	public class ScBuyRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048578;
		/// <summary>
		/// Named values for retcode; this class stores whatever int arrives and does not compare
		/// retcode against them.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_NO_MONEY = 1;
		public const int ERR_LEVEL = 2;
		
		public ScBuyRet()
		{
		}
		
		public ScBuyRet(int _id_, int _retcode_, int _gold_, int _gem_, int _honor_)
		{
			id = _id_;
			retcode = _retcode_;
			gold = _gold_;
			gem = _gem_;
			honor = _honor_;
		}
		
		protected override void process()
		{
			DepotManager.Response(this);
		}
		
		public override int getType()
		{
			return 1048578;
		}
		
		public int id;
		public int retcode;
		public int gold;
		public int gem;
		public int honor;
		
		/// <summary>
		/// Accepts every instance; no field is range-checked.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// Values are read back by position, so the order id, retcode, gold, gem, honor here
			// must match unmarshal exactly.
			_os_.marshal(id);
			_os_.marshal(retcode);
			_os_.marshal(gold);
			_os_.marshal(gem);
			_os_.marshal(honor);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			retcode = _os_.unmarshal_int();
			gold = _os_.unmarshal_int();
			gem = _os_.unmarshal_int();
			honor = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScBuyRet)
			{
				ScBuyRet _o_ = (ScBuyRet)_o1_;
				if (id != _o_.id) return false;
				if (retcode != _o_.retcode) return false;
				if (gold != _o_.gold) return false;
				if (gem != _o_.gem) return false;
				if (honor != _o_.honor) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Sums all five fields, so (1,0,10,0,0) hashes to 11.
			_h_ += id;
			_h_ += retcode;
			_h_ += gold;
			_h_ += gem;
			_h_ += honor;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Each field is followed by a comma, giving "(1,0,10,0,0,)" for the example above.
			_sb_.Append(id).Append(",");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(gold).Append(",");
			_sb_.Append(gem).Append(",");
			_sb_.Append(honor).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScBuyRet _o_)
		{
			if ((object)_o_ == (object)this) return 0;
			int _c_ = 0;
			// Compares field by field in wire order and returns the first nonzero difference:
			// equal ids with retcodes 0 and 1 give -1.
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			_c_ = gold - _o_.gold;
			if (0 != _c_) return _c_;
			_c_ = gem - _o_.gem;
			if (0 != _c_) return _c_;
			_c_ = honor - _o_.honor;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new ScBuyRet();
			}
		}
	}
}
