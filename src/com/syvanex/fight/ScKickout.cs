/*
 * Carries a single room id as a message, marshaled as one int, and hands it to
 * FightManager.Response when processed.
 */
using com.syvanex.io;

namespace com.syvanex.fight
{
	public class ScKickout:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245205;
		public int roomid;

		public ScKickout(){
		}

		public ScKickout(int _roomid_)
		{
			roomid = _roomid_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			// Repeats PROTOCOL_TYPE as a literal, so the two must be kept equal.
			return 1245205;
		}

		public bool _validator_() {			
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.marshal(roomid);
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			// Reads the one int that marshal writes; nothing else is in this message's stream.
			roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScKickout) {
            	ScKickout _o_ = (ScKickout)_o1_;
				if (roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roomid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		/// <summary>
		/// Orders by the roomid difference alone; roomid 4 against 9 gives -5.
		/// </summary>
		public int CompareTo(ScKickout _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScKickout(); }
		}
	}
}
