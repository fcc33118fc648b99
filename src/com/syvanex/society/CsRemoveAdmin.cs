/*
 * Packs a role id and a member-type value into message type 1310743 as two ints, id first and then
 * membertype. process has an empty body, so receiving one runs nothing here. Equality, hashing and
 * ordering all look at both fields in that same order.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class CsRemoveAdmin : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310743;
		
		public int id; //Roleid
		public int membertype; // enum EnumSocietyMemberType


		public CsRemoveAdmin() {
		}

		public CsRemoveAdmin(int _id_, int _membertype_) {
			id = _id_;
			membertype = _membertype_;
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
		/// The wire layout is id then membertype. unmarshal reads them back in that order, so
		/// adding a field means changing both methods in step.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(membertype);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			membertype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is CsRemoveAdmin) {
				CsRemoveAdmin _o_ = (CsRemoveAdmin)_o1_;
				if (!id.Equals(_o_.id)) return false;
				if (!membertype.Equals(_o_.membertype)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums the two hashes. Id 5 with membertype 2 and id 2 with membertype 5 both give 7,
		/// while Equals still tells the two apart.
		/// </summary>
		public override int GetHashCode() {
			int _h_=0;
			_h_ += id.GetHashCode();
			_h_ += membertype.GetHashCode();
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(membertype).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares id first and falls back to membertype only when the ids match. For example,
		/// (3,9) against (3,4) returns 9 - 4 = 5, and the positive result puts this instance after
		/// the other.
		/// </summary>
		public int CompareTo(CsRemoveAdmin _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = membertype - _o_.membertype;
			if (0 != _c_) return _c_;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new CsRemoveAdmin();
			}
		}
	}
}
