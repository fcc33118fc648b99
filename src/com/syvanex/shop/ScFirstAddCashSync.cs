/*
 * Carries a status int and a list of ints called used; process passes the whole message to
 * RechargeManager.Response. On the wire the status comes first, then a compact unsigned count,
 * then each int in list order.
 */
namespace com.syvanex.shop
{
	public class ScFirstAddCashSync : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1048602;
		
		public ScFirstAddCashSync()
		{
			// A Factory-built instance starts with this empty list, and unmarshal appends into it.
			used = new System.Collections.Generic.List<int>();
		}
		
		/// <summary>
		/// Keeps a reference to the caller's list rather than building a new one.
		/// </summary>
		public ScFirstAddCashSync(int _status_, System.Collections.Generic.List<int> _used_)
		{
			status = _status_;
			used = _used_;
		}
		
		protected override void process()
		{
			RechargeManager.Response(this);
		}
		
		public override int getType()
		{
			return 1048602;
		}
		
		public int status;
		public System.Collections.Generic.List<int> used;
		
		/// <summary>
		/// Accepts every instance; neither status nor the list contents are checked.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(status);
			// The count must come after status and before the elements, matching the read order in
			// unmarshal.
			_os_.compact_uint32(used.Count);
			foreach (int _v_ in used)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			status = _os_.unmarshal_int();
			{
				// For status 1 with used {3,5}, this reads 1, then the count 2, then 3 and 5. New
				// values are added after any already in used.
				int _n_ = _os_.uncompact_uint32();
				for (;_n_ > 0; --_n_)
				{
					int _v_ = _os_.unmarshal_int();
					used.Add(_v_);
				}
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
				return true;
			else if (_o1_ is ScFirstAddCashSync)
			{
				ScFirstAddCashSync _o_ = (ScFirstAddCashSync)_o1_;
				if (status != _o_.status) return false;
				if (!used.Equals(_o_.used)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// Adds status to the list's own hash code.
			_h_ += status;
			_h_ += used.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(status).Append(",");
			_sb_.Append(used).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}
			
			public xio.Protocol Create()
			{
				return new ScFirstAddCashSync();
			}
		}
	}
}
