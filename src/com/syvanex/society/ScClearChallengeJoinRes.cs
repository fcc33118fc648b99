/*
 * Returns one result value as message type 1310774, a single int, and names three nonzero codes
 * for it. process is empty, so a received instance has no effect here. Equality, hashing, ordering
 * and printing all depend only on res.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class ScClearChallengeJoinRes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310774;
		
		/// <summary>
		/// These are named values for res, 1 to 3. Nothing in this class refers to them, and a
		/// default instance holds 0, which none of them uses.
		/// </summary>
		public const int ErrNomoney = 1;
		public const int ErrCleared = 2;
		public const int ErrNoNeed = 3;
		
		
		public int res;


		public ScClearChallengeJoinRes() {
		}

		public ScClearChallengeJoinRes(int _res_) {
			res = _res_;
		}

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
		/// Writes res alone; unmarshal reads back that one int.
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
			if (_o1_ is ScClearChallengeJoinRes) {
				ScClearChallengeJoinRes _o_ = (ScClearChallengeJoinRes)_o1_;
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
		/// ErrNoNeed against ErrNomoney gives 3 - 1 = 2; equal codes give 0.
		/// </summary>
		public int CompareTo(ScClearChallengeJoinRes _o_) {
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
				return new ScClearChallengeJoinRes();
			}
		}
	}
}
