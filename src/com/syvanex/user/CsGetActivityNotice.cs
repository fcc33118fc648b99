/*
 * Sends an ordered list of notice ids. marshal writes the list's count and then each id in list
 * order, and unmarshal reads the count and appends each id with AddLast, so the order survives a
 * round trip. process is empty.
 */
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
	using System;
	using com.syvanex.io;

	public class CsGetActivityNotice : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114153;

		public System.Collections.Generic.LinkedList<int> noticeids;

		/// <summary>
		/// Starts with an empty list because unmarshal appends to whatever is already there.
		/// </summary>
		public CsGetActivityNotice()
		{
			noticeids = new System.Collections.Generic.LinkedList<int>();
		}

		public CsGetActivityNotice(System.Collections.Generic.LinkedList<int> _noticeids_)
		{
			noticeids = _noticeids_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// A list holding 4 and 9 goes out as count 2, then 4, then 9.
			_os_.compact_uint32(noticeids.Count);
			foreach (int _v_ in noticeids)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// The loop runs count times; a count of 0 leaves the list unchanged.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
			{
				int _v_;
				_v_ = _os_.unmarshal_int();
				noticeids.AddLast(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsGetActivityNotice)
			{
				CsGetActivityNotice _o_ = (CsGetActivityNotice)_o1_;
				if (!noticeids.Equals(_o_.noticeids)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += noticeids.GetHashCode();
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(noticeids).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new CsGetActivityNotice();
			}
		}
	}
}
