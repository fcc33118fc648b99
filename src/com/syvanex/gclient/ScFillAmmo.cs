/*
 * Reports an ammo refill state for a role as two integers, roleid then result. Processing forwards
 * both to ClientManager.FillAmmo, but only while a level exists and has not been disposed;
 * otherwise the message is ignored.
 */
namespace com.syvanex.gclient
{
	
	public class ScFillAmmo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1442005;
		
		/// <summary>
		/// These are codes for the result field: 0 start, 1 success, 2 cancel. This class passes
		/// result on without checking it against them.
		/// </summary>
		public const int RET_START = 0;
		
		public const int RET_SUCCESS = 1;
		
		public const int RET_CANCEL = 2;
		
		public int roleid;
		
		public int result;
		
		public ScFillAmmo()
		{
		}
		
		public ScFillAmmo(int _roleid_, int _result_)
		{
			roleid = _roleid_;
			result = _result_;
		}
		
		protected override void process()
		{
			if (Level.Instance != null && !Level.Instance.disposed) {
				ClientManager.FillAmmo (roleid, result);
			}
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.result);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.result = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScFillAmmo)
			{
				ScFillAmmo _o_ = (ScFillAmmo)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.result != _o_.result) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// The sum of both fields; for example, roleid 7 with result 1 hashes to 8.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.result;
			return _h_;
		}
		
		/// <summary>
		/// For example, roleid 7 and result RET_SUCCESS give (7,1,).
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		/// <summary>
		/// Compares roleid first and falls back to result only when the roleids match. For example,
		/// the same role with result 2 against 0 returns 2.
		/// </summary>
		public int CompareTo(ScFillAmmo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = this.result - _o_.result;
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
				return new ScFillAmmo();
			}
		}
	}
}
