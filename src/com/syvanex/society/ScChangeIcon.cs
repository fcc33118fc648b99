/*
 * Carries an icon number and a flag as message type 1310761, two ints written icon first and then
 * flag. process forwards a received message to SocietyManager.Response. Equality, hashing and
 * ordering each check icon first, then flag.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class ScChangeIcon : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310761;
		
		public int icon;
		public int flag;


		public ScChangeIcon() {
		}

		public ScChangeIcon(int _icon_, int _flag_) {
			icon = _icon_;
			flag = _flag_;
		}

		protected override void process()
		{
			SocietyManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		/// <summary>
		/// Writes icon, then flag. unmarshal reads in the same order, so swapping the lines in only
		/// one method would swap the two values on arrival.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(icon);
			_os_.marshal(flag);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			icon = _os_.unmarshal_int();
			flag = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is ScChangeIcon) {
				ScChangeIcon _o_ = (ScChangeIcon)_o1_;
				if (!icon.Equals(_o_.icon)) return false;
				if (!flag.Equals(_o_.flag)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			_h_ += icon.GetHashCode();
			_h_ += flag.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Icon 12 with flag 1 prints as "(12,1,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(icon).Append(",");
			_sb_.Append(flag).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares icon, then flag on a tie, so (2,1) against (2,0) returns 1.
		/// </summary>
		public int CompareTo(ScChangeIcon _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = icon - _o_.icon;
			if (0 != _c_) return _c_;
			_c_ = flag - _o_.flag;
			if (0 != _c_) return _c_;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScChangeIcon();
			}
		}
	}
}
