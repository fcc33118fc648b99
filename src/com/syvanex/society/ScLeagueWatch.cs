/*
 * Returns a watch result code and a room number, sent as two ints in the order res then roomid and
 * read back in that order. The constants name the res values 0 to -3. process forwards the decoded
 * message to MatchManager.Response, and CompareTo orders messages by res first and roomid second.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.society
{
	// @ServerPort
	// id=1310837
	public class ScLeagueWatch : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310837;
		// 操作结果
		public const int SUCCESS = 0;
		// 非法时间
		public const int ERR_WRONGTIME = -1;
		// 不存在的房间
		public const int ERR_NOROOM = -2;
		// 全部占满
		public const int ERR_FULL = -3;
		// 操作结果
		public int res;
		// 房间号
		public int roomid;
		
		public ScLeagueWatch()
		{
		}

		public ScLeagueWatch(int _res_, int _roomid_)
		{
			this.res = _res_;
			this.roomid = _roomid_;
		}

		/// <summary>
		/// Returns the first nonzero difference. For example, res 0 against -2 gives 2, so SUCCESS
		/// sorts after ERR_NOROOM. Equal res values fall through to roomid, where 10 against 12
		/// gives -2.
		/// </summary>
		public int CompareTo(ScLeagueWatch _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = res - _o_.res;
			if (0 != _c_) return _c_;
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		protected override void process() {
			// 协议处理器：系统已经自动生成，不需要人工处理。
			MatchManager.Response(this);
		}

		public override int getType() {
			return 1310837;
		}
		
		// 用于Validator验证协议是否合法。
		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(res);
			_os_.marshal(roomid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			res = _os_.unmarshal_int();
			roomid = _os_.unmarshal_int();
			return _os_;
		}

		// override Object
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScLeagueWatch) {
				ScLeagueWatch _o_ = (ScLeagueWatch)_o1_;
				if (res != _o_.res) return false;
				if (roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += res;
			_h_ += roomid;
			return _h_;
		}
		
		/// <summary>
		/// With res -2 and roomid 10 the result is "(-2,10,)", including a trailing comma before
		/// the parenthesis.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(res).Append(",");
			_s_.Append(roomid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory {
			public Factory() {}
			public xio.Protocol Create() {return new ScLeagueWatch();}
		}
	}
}
