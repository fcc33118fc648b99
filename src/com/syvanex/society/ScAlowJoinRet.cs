/*
 * Returns a role id and a result code as message type 1310737, both ints, id first. The class
 * names three codes for retcode. When one is received, process hands the whole message to
 * SocietyManager.Response. Equality, hashing and ordering all use id and then retcode.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class ScAlowJoinRet : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310737;
		
		/// <summary>
		/// These are values retcode may carry; nothing in this class checks them, so an unlisted
		/// value passes through unchanged.
		/// </summary>
		public const int ERR_JOIN_OTHERS = 1;//作为加入者，不能派发加入申请了
		public const int ERR_ALREADY_JOIN = 2;//已经被接受加入了
		public const int ERR_FULL = 3;//帮派已满员
		
		public int id; //Roleid
		public int retcode;


		public ScAlowJoinRet() {
		}

		public ScAlowJoinRet(int _id_, int _retcode_) {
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

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(retcode);
			return _os_;
		}

		/// <summary>
		/// Mirrors the order used by marshal: the first int becomes id and the second becomes
		/// retcode.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			retcode = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is ScAlowJoinRet) {
				ScAlowJoinRet _o_ = (ScAlowJoinRet)_o1_;
				if (!id.Equals(_o_.id)) return false;
				if (!retcode.Equals(_o_.retcode)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds both hashes, so id 10 with retcode 2 gives 12.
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
		/// Id decides first, and retcode is compared only when the ids are equal. So (8,1) against
		/// (8,3) yields -2.
		/// </summary>
		public int CompareTo(ScAlowJoinRet _o_) {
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
				return new ScAlowJoinRet();
			}
		}
	}
}
