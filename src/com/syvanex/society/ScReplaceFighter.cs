/*
 * Carries a result code res and a leagueid as two integers in that order. Unlike the other
 * messages in this set, it passes itself to MatchManager.Response when processed. Equality,
 * hashing and ordering all use both fields.
 */
using com.syvanex.io;
using com.syvanex;
using xio;
using System.Text;
namespace com.syvanex.society
{
	public class ScReplaceFighter : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310846;
		/// <summary>
		/// Three named negative values for res: -1, -2 and -3.
		/// </summary>
		public const int RES_LastLocationNoOne = -1;
		public const int RES_WRONGTIME = -2;
		public const int RES_NOMATCH = -3;
		public   int res;
		public int leagueid;

		public ScReplaceFighter()
		{
		}

		public ScReplaceFighter(int _res_, int _leagueid_)
		{
			// The first constructor argument is res, not leagueid. Swapping them still compiles
			// because both are int.
			this.res = _res_;
			this.leagueid = _leagueid_;
		}

		protected override void process()
        {
			// protocol handle
			MatchManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true
			;
		}


		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.res);
			_os_.marshal(this.leagueid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.res = _os_.unmarshal_int();
			this.leagueid = _os_.unmarshal_int();
			return _os_;
		}

		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScReplaceFighter)
			{
				ScReplaceFighter _o_ = (ScReplaceFighter)_o1_;
				if (this.res != _o_.res) return false;
				if (this.leagueid != _o_.leagueid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			// The sum makes res -3 with league 8 hash to 5, the same as res 0 with league 5;
			// Equals separates them.
			__h__ += this.res;
			__h__ += this.leagueid;
			return __h__;
		}
		                
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(res).Append(",");
			__sb__.Append(leagueid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
		/*
		 * @return 0 if _o1_  == _o2_
					>0 if _o1_  > _o2_
					<0 if _o1_  < _o2_
		*/
		public int CompareTo(ScReplaceFighter _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by res first, so res -3 against 0 gives -3 and that message sorts earlier.
			// Leagueid only breaks ties.
			_c_ = this.res - _o_.res;
			if (0 != _c_) return _c_;
			_c_ = this.leagueid - _o_.leagueid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScReplaceFighter();
			}
		}
	}
}
