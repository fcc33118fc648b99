/*
 * Carries a map from int keys to Property records as a message. marshal writes the entry count and
 * then each key followed by its Property, and unmarshal reads the same pairs back into the
 * dictionary. process forwards the filled message to SocietyManager.Response.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
using com.syvanex.user;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScJoinList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310728;

		public Dictionary<int, Property> requests;

		public ScJoinList() {
			// The empty dictionary is needed because unmarshal adds entries into it and never
			// creates one itself.
			requests = new Dictionary<int, Property>();
		}

		public ScJoinList(Dictionary<int, Property> _requests_) {
			// The dictionary passed in is kept by reference, so the caller and this message share
			// it.
			requests = _requests_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_() {
			// Only the values are checked, since keys are plain ints. The first failing Property
			// ends the check with false.
			foreach (KeyValuePair<int, Property> _e_ in requests) {
				if (!_e_.Value._validator_()) return false;
			}

			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.compact_uint32(requests.Count);
			foreach (KeyValuePair<int, Property> _e_ in requests) {
				// Each key is written directly before its value, which is the pairing unmarshal
				// relies on when it reads them back.
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) {
				int _k_;
				_k_ = _os_.unmarshal_int();
				Property _v_ = new Property();
				_v_.unmarshal(_os_);
				// Dictionary.Add throws ArgumentException if a key repeats in the stream or is
				// already present from an earlier fill, so decoding needs a fresh instance.
				requests.Add(_k_, _v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScJoinList) {
				ScJoinList _o_ = (ScJoinList)_o1_;
				if (!requests.Equals(_o_.requests)) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += requests.GetHashCode();
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(requests).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScJoinList(); }
		}
	}
}
