/*
 * Carries one integer, gunid, in a message whose process body is empty. That single field is the
 * whole encoded body and the only input to equality, hashing and ordering.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsGunResearch
	public class CsGunResearch : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786477;

		public int gunid;

		public CsGunResearch() { }
		public CsGunResearch(int _gunid_) 
		{
			this.gunid = _gunid_;
		}

		protected override void process() 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new CsGunResearch();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(gunid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			gunid = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// Two instances are equal exactly when their gunid values match, and any other type gives
		/// false.
		/// </summary>
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsGunResearch) 
			{
				CsGunResearch _o_ = (CsGunResearch)_o1_;
				if (gunid != _o_.gunid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash equals gunid, so equal objects always share it.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += gunid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(gunid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// gunid 20 against gunid 20 yields 0, and 20 against 12 yields 8.
		/// </summary>
		public int CompareTo(CsGunResearch _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = gunid - _o_.gunid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsGunResearch
//GEN-END:xio.CsGunResearch
} // namespace com.syvanex.equip
