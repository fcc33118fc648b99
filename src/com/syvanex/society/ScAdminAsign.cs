/*
 * Carries a role id, a name and an admin type as message type 1310730, in that order on the wire,
 * with name in UTF-16. When one is received, process passes it to SocietyManager.AsignAdmin rather
 * than Response. It has no CompareTo; equality and hashing cover all three fields.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class ScAdminAsign : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310730;
		
		public int id; //Roleid
		public string name;
		public int admintype;

		/// <summary>
		/// Only name gets a value here; id and admintype stay 0. Setting name keeps the
		/// string-based members from meeting null on a blank instance.
		/// </summary>
		public ScAdminAsign() {
			name = String.Empty;
		}

		public ScAdminAsign(int _id_, string _name_, int _admintype_) {
			id = _id_;
			name = _name_;
			this.admintype = _admintype_;
		}

		protected override void process()
		{
			SocietyManager.AsignAdmin(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		/// <summary>
		/// The layout is int id, UTF-16 name, then int admintype; unmarshal reads the same three
		/// fields in the same order.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(name, "utf-16");
			_os_.marshal(admintype);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			admintype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is ScAdminAsign) {
				ScAdminAsign _o_ = (ScAdminAsign)_o1_;
				if (!id.Equals(_o_.id)) return false;
				if (!name.Equals(_o_.name)) return false;
				if (!admintype.Equals(_o_.admintype)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			_h_ += id.GetHashCode();
			_h_ += name.GetHashCode();
			_h_ += admintype.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Shows the name as T plus its length, so id 4, name "ab" and admintype 1 give
		/// "(4,T2,1,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(admintype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}


		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScAdminAsign();
			}
		}
	}
}
