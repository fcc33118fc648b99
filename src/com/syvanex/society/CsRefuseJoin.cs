/*
 * Carries one role id as network message type 1310745, written and read as a single int by marshal
 * and unmarshal. When one is received, process hands the whole message to SocietyManager.Response.
 * Factory gives the protocol layer a blank instance with id 0, which unmarshal then fills.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class CsRefuseJoin : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310745;
		
		public int id; //Roleid


		public CsRefuseJoin() {
		}

		public CsRefuseJoin(int _id_) {
			id = _id_;
		}

		/// <summary>
		/// Runs on receipt and passes the decoded message on to SocietyManager.Response; nothing
		/// else happens here.
		/// </summary>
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
		/// Writes only id, so unmarshal must read exactly one int in return or later data would
		/// shift.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is CsRefuseJoin) {
				CsRefuseJoin _o_ = (CsRefuseJoin)_o1_;
				if (!id.Equals(_o_.id)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			_h_ += id.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Id 42 prints as "(42,)", because every field is followed by a comma, the last one
		/// included.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(CsRefuseJoin _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new CsRefuseJoin();
			}
		}
	}
}
