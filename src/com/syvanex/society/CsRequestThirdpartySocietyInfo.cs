/*
 * Holds one id as message type 1310766, sent and read as a single int. process is empty, so
 * nothing runs when one arrives. Equality, hashing and ordering depend only on id, and Factory's
 * blank instance starts with id 0.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class CsRequestThirdpartySocietyInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310766;
		
		public int id; //SocietyId


		public CsRequestThirdpartySocietyInfo() {
		}

		/// <summary>
		/// Sets the only field; the parameterless constructor leaves id at 0.
		/// </summary>
		public CsRequestThirdpartySocietyInfo(int _id_) {
			id = _id_;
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
		/// Writes just id; unmarshal must read the same single int to keep the stream aligned.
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
			if (_o1_ is CsRequestThirdpartySocietyInfo) {
				CsRequestThirdpartySocietyInfo _o_ = (CsRequestThirdpartySocietyInfo)_o1_;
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
		/// Id 7 prints as "(7,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns this id minus the other's. The same-instance check returns 0 before any
		/// subtraction happens.
		/// </summary>
		public int CompareTo(CsRequestThirdpartySocietyInfo _o_) {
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
				return new CsRequestThirdpartySocietyInfo();
			}
		}
	}
}
