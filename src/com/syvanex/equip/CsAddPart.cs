/*
 * Wraps two integers, gunid then partid, in a message whose process body is empty. marshal and
 * unmarshal handle them in that fixed order, so changing the order on one side only would swap the
 * values on decode.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsAddPart
	public class CsAddPart : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786496;

		public int gunid;
		public int partid;

		public CsAddPart() { }
		public CsAddPart(int _gunid_, int _partid_) 
		{
			this.gunid = _gunid_;
			this.partid = _partid_;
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
				return new CsAddPart();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(gunid);
			_os_.marshal(partid);
			return _os_;
		}

		/// <summary>
		/// Must read the fields in the order marshal wrote them: gunid first, then partid.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			gunid = _os_.unmarshal_int();
			partid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsAddPart) 
			{
				CsAddPart _o_ = (CsAddPart)_o1_;
				if (gunid != _o_.gunid) return false;
				if (partid != _o_.partid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums both fields, so gunid 3 with partid 4 and gunid 4 with partid 3 both hash to 7,
		/// while equal objects still hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += gunid;
			_h_ += partid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(gunid).Append(",");
			_sb_.Append(partid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by gunid first and looks at partid only on a tie, so (2,9) sorts before (3,1).
		/// </summary>
		public int CompareTo(CsAddPart _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = gunid - _o_.gunid;
			if (0 != _c_) return _c_;
			_c_ = partid - _o_.partid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsAddPart
//GEN-END:xio.CsAddPart
} // namespace com.syvanex.equip
