/*
 * Holds an integer gunid and a byte pos in a message whose process body is empty. marshal sends
 * gunid and then pos, and unmarshal reads them back with the int and byte readers in turn, so the
 * two methods must stay in step.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsExtractPart
	public class CsExtractPart : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786498;

		public int gunid;
		public byte pos;

		public CsExtractPart() { }
		/// <summary>
		/// pos is a byte, so callers can pass only values 0 through 255.
		/// </summary>
		public CsExtractPart(int _gunid_, byte _pos_) 
		{
			this.gunid = _gunid_;
			this.pos = _pos_;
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
				return new CsExtractPart();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(gunid);
			_os_.marshal(pos);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			gunid = _os_.unmarshal_int();
			pos = _os_.unmarshal_byte();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsExtractPart) 
			{
				CsExtractPart _o_ = (CsExtractPart)_o1_;
				if (gunid != _o_.gunid) return false;
				if (pos != _o_.pos) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash is gunid plus pos, so gunid 100 with pos 2 hashes to 102.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += gunid;
			_h_ += pos;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(gunid).Append(",");
			_sb_.Append(pos).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares gunid first; only when the gunids match does the pos difference, computed in
		/// int, decide, so pos 4 against pos 1 gives 3.
		/// </summary>
		public int CompareTo(CsExtractPart _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = gunid - _o_.gunid;
			if (0 != _c_) return _c_;
			_c_ = pos - _o_.pos;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsExtractPart
//GEN-END:xio.CsExtractPart
} // namespace com.syvanex.equip
