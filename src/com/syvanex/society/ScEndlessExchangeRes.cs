/*
 * Reports the outcome of an exchange as message type 1310781: an item id and a result code,
 * written as two ints, id first. The class names three nonzero error codes for ret. When one is
 * received, process passes the message to SocietyManager.Response.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class ScEndlessExchangeRes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310781;
		
		/// <summary>
		/// These are named nonzero values for ret; nothing in this class tests ret against them.
		/// </summary>
		public const int ERROR_NOMONEY = 1;
		public const int ERROR_ALREADYHAVE = 2;
		public const int ERROR_SOLDOUT = 3;
		
		public int id; //物品ID，ret==0时有效
		public int ret;

		/// <summary>
		/// Both fields start at 0 until unmarshal or the other constructor sets them.
		/// </summary>
		public ScEndlessExchangeRes() {
		}

		public ScEndlessExchangeRes(int _id_, int _ret_) {
			id = _id_;
			ret = _ret_;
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
			_os_.marshal(ret);
			return _os_;
		}

		/// <summary>
		/// The first int becomes id and the second ret, matching marshal.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			ret = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is ScEndlessExchangeRes) {
				ScEndlessExchangeRes _o_ = (ScEndlessExchangeRes)_o1_;
				if (!id.Equals(_o_.id)) return false;
				if (!ret.Equals(_o_.ret)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			_h_ += id.GetHashCode();
			_h_ += ret.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Item 55 with ret 0 prints as "(55,0,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(ret).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by id before ret, so (30,0) against (20,3) returns 10 without looking at ret.
		/// </summary>
		public int CompareTo(ScEndlessExchangeRes _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = ret - _o_.ret;
			if (0 != _c_) return _c_;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScEndlessExchangeRes();
			}
		}
	}
}
