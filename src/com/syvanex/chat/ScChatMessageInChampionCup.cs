/*
 * Carries a role id and a content index as a protocol, written and read as two ints in that order.
 * process passes the decoded instance to CoffeeSportMgr.Response. Equals, GetHashCode and
 * CompareTo each use both fields.
 */
namespace com.syvanex.chat
{
    public class ScChatMessageInChampionCup : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 852006;
		public int roleid;
		public int contentindex;

		public ScChatMessageInChampionCup()
		{
		}

		public ScChatMessageInChampionCup(int _roleid_, int _contentindex_)
		{
			roleid = _roleid_;
			contentindex = _contentindex_;
		}

		protected override void process()
		{
            CoffeeSportMgr.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// roleid precedes contentindex; unmarshal depends on this order.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(roleid);
			_os_.marshal(contentindex);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			contentindex = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScChatMessageInChampionCup)
			{
				ScChatMessageInChampionCup _o_ = (ScChatMessageInChampionCup)_o1_;
				if (roleid != _o_.roleid) return false;
				if (contentindex != _o_.contentindex) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Plain sum of the two ints, so (2,3) and (3,2) share hash 5 while Equals still tells them
		/// apart.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roleid;
			_h_ += contentindex;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(contentindex).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares roleid first and uses contentindex only on a tie: (5,1) against (5,3) gives -2,
		/// while (6,0) against (5,9) gives 1.
		/// </summary>
		public int CompareTo(ScChatMessageInChampionCup _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = contentindex - _o_.contentindex;
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScChatMessageInChampionCup();
			}
		}
	}
}
