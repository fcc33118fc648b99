/*
 * Carries a set of distinct integers as a message. marshal writes the set size and then each
 * value; unmarshal rebuilds the set from that count, and process forwards it to
 * SocietyManager.Response.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScGetEndlessExchangedItems : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310793;

		public HashSet<int> ret;

		public ScGetEndlessExchangedItems() {
			// The empty set lets unmarshal add values straight into it on a fresh instance.
			ret = new HashSet<int>();
		}

		public ScGetEndlessExchangedItems(HashSet<int> _ret_) {
			// The given set is stored as the same object, so later changes by the caller are
			// visible here.
			ret = _ret_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.compact_uint32(ret.Count);
			// HashSet has no defined enumeration order, so values may be written in any order; the
			// receiver rebuilds a set, so the order makes no difference.
			foreach (int _v_ in ret) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			// If a value appears twice in the stream it is kept only once, because HashSet.Add
			// ignores duplicates. A count of zero adds nothing.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) {
				int _v_;
				_v_ = _os_.unmarshal_int();
				ret.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScGetEndlessExchangedItems) {
				ScGetEndlessExchangedItems _o_ = (ScGetEndlessExchangedItems)_o1_;
				if (!ret.Equals(_o_.ret)) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += ret.GetHashCode();
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(ret).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScGetEndlessExchangedItems(); }
		}
	}
}
