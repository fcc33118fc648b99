/*
 * Carries a role id and a result code as message type 1310722, two ints written id first and then
 * retcode. When one is received, process passes the message to SocietyManager.Response. Equality,
 * hashing and ordering all use both fields, id first.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class ScCreateRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310722;
		
		public int id; //Roleid
		public int retcode;

		public ScCreateRet() {
		}

		public ScCreateRet(int _id_, int _retcode_) {
			id = _id_;
			retcode = _retcode_;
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
		/// Writes id, then retcode; unmarshal must read them in this order to get the values back.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(retcode);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			retcode = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is ScCreateRet) {
				ScCreateRet _o_ = (ScCreateRet)_o1_;
				if (!id.Equals(_o_.id)) return false;
				if (!retcode.Equals(_o_.retcode)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds both hashes. Id 100 with retcode 0 gives 100, the same as id 99 with retcode 1,
		/// which Equals still tells apart.
		/// </summary>
		public override int GetHashCode() {
			int _h_=0;
			_h_ += id.GetHashCode();
			_h_ += retcode.GetHashCode();
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares id first; (5,2) against (5,7) falls through to retcode and returns -5.
		/// </summary>
		public int CompareTo(ScCreateRet _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScCreateRet();
			}
		}
	}
}
