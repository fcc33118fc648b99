/*
 * Wraps a single int, contentindex, as a protocol. marshal and unmarshal move that one int, and
 * process does nothing. Equals, GetHashCode and CompareTo all derive from contentindex alone.
 */
namespace com.syvanex.chat
{
    public class CsChatMessageInChampionCup : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 852005;
		public int contentindex;

		public CsChatMessageInChampionCup()
		{
		}

		public CsChatMessageInChampionCup(int _contentindex_)
		{
			contentindex = _contentindex_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Accepts every instance; no range check is made on contentindex.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(contentindex);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			contentindex = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsChatMessageInChampionCup)
			{
				CsChatMessageInChampionCup _o_ = (CsChatMessageInChampionCup)_o1_;
				if (contentindex != _o_.contentindex) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is contentindex itself, so an index of 9 hashes to 9.
			_h_ += contentindex;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(contentindex).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the difference of contentindex: 5 against 2 returns 3, and 2 against 5 returns
		/// -3. Equal values, or the same instance, return 0.
		/// </summary>
		public int CompareTo(CsChatMessageInChampionCup _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = contentindex - _o_.contentindex;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new CsChatMessageInChampionCup();
			}
		}
	}
}
