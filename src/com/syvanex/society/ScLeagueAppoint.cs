/*
 * Carries a single role id, appointroleid, as a message that process passes to
 * MatchManager.Response. The id is written and read as one int. Equals, GetHashCode and CompareTo
 * each reduce to comparing or returning that id.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScLeagueAppoint : xio.Protocol
	{
		protected override void process()
		{
			MatchManager.Response(this);
		}
		
		public const int PROTOCOL_TYPE = 1310805;

		public int appointroleid;

		public ScLeagueAppoint()
		{
		}

		public ScLeagueAppoint(int _appointroleid_)
		{
			this.appointroleid = _appointroleid_;
		}

		public override int getType()
		{
			return 1310805;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The only field on the wire, so unmarshal reads exactly one int back.
			_os_.marshal(this.appointroleid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.appointroleid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScLeagueAppoint)
			{
				var _o_ = (ScLeagueAppoint)_o1_;
				if (this.appointroleid != _o_.appointroleid)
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
			// The hash is the id itself: role 1005 hashes to 1005.
			_h_ += this.appointroleid;
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.appointroleid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScLeagueAppoint _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Subtracts the ids: 1005 against 1002 gives 3, so this one sorts after.
			_c_ = this.appointroleid - _o_.appointroleid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScLeagueAppoint();
			}
		}
	}
}
