/*
 * Carries one int, remaintime, as message type 1245308 and passes the decoded message to
 * FightManager.Response. Equality, hashing and ordering all reduce to remaintime.
 */
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight
{
	public class ScRankForbid : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245308;

		public int remaintime;
		
        public ScRankForbid()
		{
		}
		
        public ScRankForbid(int _remaintime_)
		{
			remaintime = _remaintime_;
		}
		
		override protected void process()
		{
			FightManager.Response(this);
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
			// The body is a single int, so marshal and unmarshal each handle exactly one value.
			_os_.marshal(remaintime);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			remaintime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRankForbid) {
				ScRankForbid _o_ = (ScRankForbid)_o1_;
				if (remaintime != _o_.remaintime) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is just remaintime itself.
			_h_ += remaintime;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(remaintime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScRankForbid _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the two remaintime values, so 30 against 45 gives -15 and
			// the smaller value sorts first.
			_c_ = remaintime - _o_.remaintime;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScRankForbid();
			}
		}
	}
}
