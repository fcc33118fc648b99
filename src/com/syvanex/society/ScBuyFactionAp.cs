/*
 * Carries one result value as message type 1310842, a single int. When one is received, process
 * makes a fixed Callboard.Show call without reading res, so every instance triggers the same call
 * whatever its value. RES_GoldNotEnough names one possible value of res.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class ScBuyFactionAp : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310842;
		
		public const int RES_GoldNotEnough = -1;
		
		public int res; // enum FactionBuyApRes


		public ScBuyFactionAp() {
		}

		public ScBuyFactionAp(int _res_) {
			res = _res_;
		}

		/// <summary>
		/// res is not consulted here, so the same Callboard.Show call runs for RES_GoldNotEnough
		/// and for any other value.
		/// </summary>
		protected override void process() {
			Callboard.Show(3014);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		/// <summary>
		/// Writes res as one int; unmarshal reads it back in the same position.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(res);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			res = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is ScBuyFactionAp) {
				ScBuyFactionAp _o_ = (ScBuyFactionAp)_o1_;
				if (!res.Equals(_o_.res)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			_h_ += res.GetHashCode();
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(res).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// RES_GoldNotEnough is -1, so it sorts before 0: comparing -1 with 0 returns -1.
		/// </summary>
		public int CompareTo(ScBuyFactionAp _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = res - _o_.res;
			if (0 != _c_) return _c_;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScBuyFactionAp();
			}
		}
	}
}
