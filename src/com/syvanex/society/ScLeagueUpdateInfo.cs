/*
 * Reports the outcome of a league team update: res is an int whose values 0, -1 and -2 are named
 * by the constants, and info carries a LeagueTeamDetail. Both travel in the order res then info.
 * unmarshal fills the info object that the default constructor created, and process forwards the
 * message to MatchManager.Response.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310821
	public class ScLeagueUpdateInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310821;
		// 操作结果
		public const int SUCCESS = 0;
		// 名称不符合要求
		public const int ERR_NAME_WRONG = -1;
		// 名称已被使用
		public const int ERR_NAME_EXIST = -2;
		// 操作结果
		public int res;
		// 战队资料
		public LeagueTeamDetail info;
		
		public ScLeagueUpdateInfo()
		{
			this.info = new LeagueTeamDetail();
		}

		/// <summary>
		/// info is stored by reference and must be non-null, since marshal, _validator_, Equals and
		/// GetHashCode all call into it.
		/// </summary>
		public ScLeagueUpdateInfo(int _res_, LeagueTeamDetail _info_)
		{
			this.res = _res_;
			this.info = _info_;
		}


		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			MatchManager.Response(this);
		}

		public override int getType() {
			return 1310821;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			if (!info._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(res);
			_os_.marshal(info);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			res = _os_.unmarshal_int();
			// Reads into the existing info object instead of assigning a new one, so a null info
			// here throws.
			info.unmarshal(_os_);
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueUpdateInfo) {
				ScLeagueUpdateInfo _o_ = (ScLeagueUpdateInfo)_o1_;
				if (res != _o_.res) return false;
				if (!info.Equals(_o_.info)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += res;
			_h_ += info.GetHashCode();
			return _h_;
		}
		
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(res).Append(",");
			_s_.Append(info).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScLeagueUpdateInfo();}
		}
	}
}
