/*
 * Carries a list of notice ids and passes it to NoticeManager.Response when received. On the wire
 * the list is a compact count followed by that many ints, and unmarshal rebuilds it in the same
 * order.
 */
using com.syvanex.io;
using System;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.user
{
	public class ScActivityNoticeInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1114152;

		public LinkedList<int> noticeids;

		public ScActivityNoticeInfo()
		{
			// Starts with an empty list so unmarshal can append without a null check.
			this.noticeids = new LinkedList<int>();
		}
		public ScActivityNoticeInfo(LinkedList<int> _noticeids_)
		{
			this.noticeids = _noticeids_;
		}

		protected override void process()
		{
			NoticeManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.compact_uint32(this.noticeids.Count);
			foreach (int _v_ in this.noticeids)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Appends to the current list without clearing it, so an instance that already holds
			// ids keeps them ahead of the decoded ones. A count of 0 adds nothing.
			int _n_ = _os_.uncompact_uint32();
			while (_n_-- > 0)
			{
				int _v_ = _os_.unmarshal_int();
				this.noticeids.AddLast(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScActivityNoticeInfo)
			{
				ScActivityNoticeInfo _o_ = (ScActivityNoticeInfo)_o1_;
				// LinkedList does not override Equals, so this compares list references rather
				// than contents.
				if (!(this.noticeids).Equals(_o_.noticeids))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.noticeids.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.noticeids).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScActivityNoticeInfo();
			}
		}
	}
}
