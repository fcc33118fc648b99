/*
 * Message type 1310815 carrying a record's season number, rank, creation time and points as ints,
 * followed by a list of member strings, and forwarded to MatchManager.Response when processed.
 * marshal writes the four ints in that order, then a compact count, then each string encoded as
 * utf-16. unmarshal follows exactly that sequence and appends the strings to the list in the order
 * received. The default constructor creates the empty list that unmarshal relies on.
 */
namespace com.syvanex.society
{
	/// <summary>
	/// 战报详情
	/// </summary>
	public class ScLeagueRecordDetail : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310815;
		public  int seasonnum;
		public  int ranknum;
		public  int createtime;
		public  int point;
		public  System.Collections.Generic.LinkedList<string> member;
		public ScLeagueRecordDetail()
		{
			member = new System.Collections.Generic.LinkedList<string>();
		}
		public ScLeagueRecordDetail(int _seasonnum_, int _ranknum_, int _createtime_, int _point_, System.Collections.Generic.LinkedList<string> _member_)
		{
			seasonnum = _seasonnum_;
			ranknum = _ranknum_;
			createtime = _createtime_;
			point = _point_;
			member = _member_;
		}
		protected override void process()
		{
			//deliver
			MatchManager.Response(this);
			
		}
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		/// <summary>
		/// The string list is not inspected, so any contents pass, including empty strings.
		/// </summary>
		public bool _validator_() 
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(seasonnum);
			_os_.marshal(ranknum);
			_os_.marshal(createtime);
			_os_.marshal(point);
			_os_.compact_uint32(member.Count);
			foreach (string _v_ in member)
			{
				// This encoding name must match the one passed to unmarshal_String, or member
				// names decode as different text.
				_os_.marshal(_v_, "utf-16");
			}
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			seasonnum = _os_.unmarshal_int();
			ranknum = _os_.unmarshal_int();
			createtime = _os_.unmarshal_int();
			point = _os_.unmarshal_int();
			{
				int _n1_ = (int)_os_.uncompact_uint32();
				for (;_n1_ > 0; --_n1_)
				{
					string _v_;
					_v_ = _os_.unmarshal_String("utf-16");
					// AddLast keeps the wire order; decoding into an instance that already holds
					// members adds to them instead of replacing them.
					member.AddLast(_v_);
				}
			}
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueRecordDetail)
			{
				ScLeagueRecordDetail _o_ = (ScLeagueRecordDetail)_o1_;
				if (seasonnum != _o_.seasonnum) return false;
				if (ranknum != _o_.ranknum) return false;
				if (createtime != _o_.createtime) return false;
				if (point != _o_.point) return false;
				if (!member.Equals(_o_.member)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += seasonnum;
			_h_ += ranknum;
			_h_ += createtime;
			_h_ += point;
			// member adds its instance hash, so only the four int fields tie the hash to the
			// message's content.
			_h_ += member.GetHashCode();
			return _h_;
		}
		public override System.String ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(seasonnum).Append(",");
			_sb_.Append(ranknum).Append(",");
			_sb_.Append(createtime).Append(",");
			_sb_.Append(point).Append(",");
			_sb_.Append(member).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{ }
			public xio.Protocol Create()
			{ return new com.syvanex.society.ScLeagueRecordDetail(); }
		}
	}
}
