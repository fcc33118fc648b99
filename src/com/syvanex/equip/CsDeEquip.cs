/*
 * Carries tab and position in a message whose process body is empty. marshal writes tab and then
 * position, and unmarshal reads them in that order. Equals, GetHashCode, ToString and CompareTo go
 * through the same two fields in the same sequence.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsDeEquip
	public class CsDeEquip : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786436;

		public int tab;
		public int position;

		public CsDeEquip() { }
		public CsDeEquip(int _tab_, int _position_) 
		{
			this.tab = _tab_;
			this.position = _position_;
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
				return new CsDeEquip();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(tab);
			_os_.marshal(position);
			return _os_;
		}

		/// <summary>
		/// The read order must mirror marshal exactly: tab, then position.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			tab = _os_.unmarshal_int();
			position = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsDeEquip) 
			{
				CsDeEquip _o_ = (CsDeEquip)_o1_;
				if (tab != _o_.tab) return false;
				if (position != _o_.position) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash is the sum of tab and position, so tab 1 and position 4 give 5.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += tab;
			_h_ += position;
			return _h_;
		}

		/// <summary>
		/// Prints each field followed by a comma, so tab 1 and position 4 give "(1,4,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(tab).Append(",");
			_sb_.Append(position).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// tab decides the order first, and position is compared only when the tabs are equal.
		/// </summary>
		public int CompareTo(CsDeEquip _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = tab - _o_.tab;
			if (0 != _c_) return _c_;
			_c_ = position - _o_.position;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsDeEquip
//GEN-END:xio.CsDeEquip
} // namespace com.syvanex.equip
