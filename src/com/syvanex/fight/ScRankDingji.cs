/*
 * Sends two ints, completed then maxnum, as message type 1245305. Unlike most messages here,
 * process routes the decoded message to UserManager.Response. Equality, hashing and ordering use
 * both fields.
 */
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight
{
	/// <summary>
	/// 胜利成为鼎级玩家
	/// </summary>
	public class ScRankDingji : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245305;

		public int completed;
		
		public int maxnum;
		
        public ScRankDingji()
		{
		}
		
        public ScRankDingji(int _completed_, int _maxnum_)
		{
			completed = _completed_;
			maxnum = _maxnum_;
		}
		
		override protected void process()
		{
			UserManager.Response(this);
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
			// completed precedes maxnum on the wire, and unmarshal reads them back in that order.
			_os_.marshal(completed);
			_os_.marshal(maxnum);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			completed = _os_.unmarshal_int();
			maxnum = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRankDingji) {
				ScRankDingji _o_ = (ScRankDingji)_o1_;
				if (completed != _o_.completed) return false;
				if (maxnum != _o_.maxnum) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += completed;
			// The two ints are summed, so completed 2 with maxnum 5 and completed 5 with maxnum 2
			// share a hash.
			_h_ += maxnum;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(completed).Append(",");
			_sb_.Append(maxnum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by completed, then by maxnum on a tie. Completed 4 against 6 gives -2 before
		/// maxnum is looked at.
		/// </summary>
		public int CompareTo(ScRankDingji _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = completed - _o_.completed;
			if (0 != _c_) return _c_;
			_c_ = maxnum - _o_.maxnum;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScRankDingji();
			}
		}
	}
}
