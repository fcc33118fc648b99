/*
 * Carries a page index as message type 1310741, one int on the wire. process is empty, so this
 * type does work only when it is built and sent. Factory's blank instance starts at page 0 until
 * unmarshal sets the field.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class CsSocietyList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310741;
		
		public int pageindex; // Which page


		public CsSocietyList() {
		}

		public CsSocietyList(int _pageindex_) {
			pageindex = _pageindex_;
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
		/// The payload is a single int; unmarshal must stay in step with it.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(pageindex);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			pageindex = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is CsSocietyList) {
				CsSocietyList _o_ = (CsSocietyList)_o1_;
				if (!pageindex.Equals(_o_.pageindex)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			_h_ += pageindex.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Page 3 prints as "(3,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(pageindex).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by page index, so page 2 against page 5 returns -3.
		/// </summary>
		public int CompareTo(CsSocietyList _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = pageindex - _o_.pageindex;
			if (0 != _c_) return _c_;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new CsSocietyList();
			}
		}
	}
}
