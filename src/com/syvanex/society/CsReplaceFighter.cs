/*
 * Wraps one role id as message type 1310845, marshalled as a single int. process is empty, so
 * receiving one does nothing on this side. Comparing, hashing and printing use roleid alone.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class CsReplaceFighter : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310845;
		
		public int roleid;


		public CsReplaceFighter() {
		}

		public CsReplaceFighter(int _roleid_) {
			roleid = _roleid_;
		}

		/// <summary>
		/// This method has no body, so a received instance is decoded and then has no further
		/// effect.
		/// </summary>
		protected override void process()
		{
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		/// <summary>
		/// Sends one int, which unmarshal reads back with unmarshal_int.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(roleid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			roleid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is CsReplaceFighter) {
				CsReplaceFighter _o_ = (CsReplaceFighter)_o1_;
				if (!roleid.Equals(_o_.roleid)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			_h_ += roleid.GetHashCode();
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns the difference of the role ids, so 10 against 4 returns 6. Equal ids return 0,
		/// and so does the same instance through the early return.
		/// </summary>
		public int CompareTo(CsReplaceFighter _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new CsReplaceFighter();
			}
		}
	}
}
