/*
 * Holds two integers, contripoint and rankinsociety, as a message that marshals them in that order
 * and passes itself to SocietyManager.Response when processed. Value equality, an additive hash
 * and a field-by-field CompareTo all use both fields. The nested Factory gives unmarshal a zeroed
 * instance to fill.
 */
using com.syvanex.io;
using com.syvanex;
using xio;
using System.Text;
namespace com.syvanex.society
{
	public class ScSelfSocietyInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310764;
		public   int contripoint;
		public int rankinsociety;

		public ScSelfSocietyInfo()
		{
		}

		public ScSelfSocietyInfo(int _contripoint_, int _rankinsociety_)
		{
			this.contripoint = _contripoint_;
			this.rankinsociety = _rankinsociety_;
		}

		protected override void process()
        {
			// protocol handle
			SocietyManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// No bounds are checked, so negative points or ranks still pass.
		/// </summary>
		public bool _validator_()
		{
			return true
			;
		}


		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.contripoint);
			_os_.marshal(this.rankinsociety);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Reads in the order marshal writes, so contripoint is always the first int of the
			// payload and rankinsociety the second.
			this.contripoint = _os_.unmarshal_int();
			this.rankinsociety = _os_.unmarshal_int();
			return _os_;
		}

		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSelfSocietyInfo)
			{
				ScSelfSocietyInfo _o_ = (ScSelfSocietyInfo)_o1_;
				if (this.contripoint != _o_.contripoint) return false;
				if (this.rankinsociety != _o_.rankinsociety) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += this.contripoint;
			__h__ += this.rankinsociety;
			return __h__;
		}
		                
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(contripoint).Append(",");
			// For example, contripoint 250 with rankinsociety 3 prints "(250,3,)".
			__sb__.Append(rankinsociety).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
		/*
		 * @return 0 if _o1_  == _o2_
					>0 if _o1_  > _o2_
					<0 if _o1_  < _o2_
		*/
		public int CompareTo(ScSelfSocietyInfo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Points decide first, so 250 against 300 returns -50. The rank is compared only when
			// the points are equal.
			_c_ = this.contripoint - _o_.contripoint;
			if (0 != _c_) return _c_;
			_c_ = this.rankinsociety - _o_.rankinsociety;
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
				return new ScSelfSocietyInfo();
			}
		}
	}
}
