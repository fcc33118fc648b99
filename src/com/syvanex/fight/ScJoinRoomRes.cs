/*
 * Carries a room id and a result code, marshaled and unmarshaled in that order, and hands the
 * message to FightManager.Response on receipt. The constants name the codes 1 through 14.
 */
using com.syvanex.io;

namespace com.syvanex.fight
{
	public class ScJoinRoomRes:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245188;
		public const int ERROR_FULL=1;//房间满员
		
		public const int ERROR_CONDITION=2;//不满足加入房间的条件
		
		public const int DUPLICATE_JOIN=3;//已加入其它房间
		
		public const int ERROR_CREATING=4;//房间未创建成功
		
		public const int ERROR_RUNNING=5;//已经开始
		
		public const int ERROR_FRESHMAN=6;//低于6级不能加入
		
		public const int ERROR_NOROOM=7;//房间不存在
		
		public const int ERROR_PASSWORD=8;//错误的房间密码
		
		public const int ERROR_VOTEKICK=9;//正在投票踢地主
		
		public const int ERROR_MASTER=10;//你是房主你无法离开！
					
		public const int EROOR_NOSOCIETY=11;//没有加入公会
		
		public const int ERROR_DUPJOIN=12;//已加入别的房间
		
		public const int ERROR_STARTED=13;//房间已开始
		
		public const int ERROR_NOLEAGUE=14;//没有加入同盟

		public int roomid;
		/// <summary>
		/// retcode passes through unmarshal unchecked, so any int arrives as it is, including
		/// values outside the named 1 to 14.
		/// </summary>
		public int retcode;

		public ScJoinRoomRes(){
		}

		public ScJoinRoomRes(int _roomid_, int _retcode_)
		{
			roomid = _roomid_;
			retcode = _retcode_;
		}

		/// <summary>
		/// Runs on receipt and hands the whole message, including its code, to
		/// FightManager.Response.
		/// </summary>
		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			// This literal must stay equal to PROTOCOL_TYPE.
			return 1245188;
		}

		public bool _validator_() {			
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.marshal(roomid);
			_os_.marshal(retcode);
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			retcode = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScJoinRoomRes) {
            	ScJoinRoomRes _o_ = (ScJoinRoomRes)_o1_;
				if (roomid != _o_.roomid) return false;
				if (retcode != _o_.retcode) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roomid;
			_h_ += retcode;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		/// <summary>
		/// Orders by roomid, then by retcode. Roomid 10 with retcode 0 against roomid 10 with
		/// retcode 8 gives -8.
		/// </summary>
		public int CompareTo(ScJoinRoomRes _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			_c_ = retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScJoinRoomRes(); }
		}
	}
}
