/*
 * Carries one int, lefttime, as a message routed to MatchManager.Response when processed. The
 * payload is that single int, and Equals, GetHashCode and CompareTo all compare or return it
 * directly.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScKnockoutFightNotice : xio.Protocol
	{
		protected override void process()
		{
			MatchManager.Response(this);
		}
		
		/// <summary>
		/// getType returns this same literal, so a change to one must be made to the other.
		/// </summary>
		public const int PROTOCOL_TYPE = 1310844;

		public int lefttime;

		public ScKnockoutFightNotice()
		{
		}

		public ScKnockoutFightNotice(int _lefttime_)
		{
			this.lefttime = _lefttime_;
		}

		public override int getType()
		{
			return 1310844;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The whole payload is this one int, and unmarshal reads exactly one int back.
			_os_.marshal(this.lefttime);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.lefttime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScKnockoutFightNotice)
			{
				var _o_ = (ScKnockoutFightNotice)_o1_;
				if (this.lefttime != _o_.lefttime)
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
			_h_ += this.lefttime;
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.lefttime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Subtracts the other lefttime: 40 against 15 gives 25, so this one sorts after. Equal
		/// values give 0.
		/// </summary>
		public int CompareTo(ScKnockoutFightNotice _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.lefttime - _o_.lefttime;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScKnockoutFightNotice();
			}
		}
	}
}
