/*
 * Carries partid and count in a message whose process body is empty. Both integers go onto the
 * stream in declaration order and come back in that order. Equals requires both to match, and
 * CompareTo ranks by partid before count.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsCombinePart
	public class CsCombinePart : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786502;

		public int partid;
		public int count;

		public CsCombinePart() { }
		public CsCombinePart(int _partid_, int _count_) 
		{
			this.partid = _partid_;
			this.count = _count_;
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
				return new CsCombinePart();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(partid);
			_os_.marshal(count);
			return _os_;
		}

		/// <summary>
		/// Reads partid and then count, mirroring marshal; reading them the other way round would
		/// swap the two values.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			partid = _os_.unmarshal_int();
			count = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsCombinePart) 
			{
				CsCombinePart _o_ = (CsCombinePart)_o1_;
				if (partid != _o_.partid) return false;
				if (count != _o_.count) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds both fields, so partid 5 with count 2 hashes to 7, the same as partid 2 with count
		/// 5.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += partid;
			_h_ += count;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(partid).Append(",");
			_sb_.Append(count).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// count matters only when the partids tie, so (5,1) sorts before (5,3) with a result of
		/// -2.
		/// </summary>
		public int CompareTo(CsCombinePart _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = partid - _o_.partid;
			if (0 != _c_) return _c_;
			_c_ = count - _o_.count;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsCombinePart
//GEN-END:xio.CsCombinePart
} // namespace com.syvanex.equip
