/*
 * Reports a new room owner as two ints, owner then roomid, in message type 1245201, and passes the
 * decoded message to FightManager.Response. Besides equality and hashing, it also offers an
 * ordering by owner and then roomid.
 */
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight
{
	/// <summary>
	/// 房主改动
	/// </summary>
	public class ScOwnerChange : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245201;

		public int owner;
		
		public int roomid;
		
        public ScOwnerChange()
		{
		}
		
        public ScOwnerChange(int _owner_, int _roomid_)
		{
			owner = _owner_;
			roomid = _roomid_;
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
			// owner precedes roomid on the wire, and unmarshal reads them back in that order.
			_os_.marshal(owner);
			_os_.marshal(roomid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			owner = _os_.unmarshal_int();
			roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScOwnerChange) {
				ScOwnerChange _o_ = (ScOwnerChange)_o1_;
				if (owner != _o_.owner) return false;
				if (roomid != _o_.roomid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += owner;
			_h_ += roomid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(owner).Append(",");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by the sign of the field differences: owner first, and roomid only on a tie.
		/// Owner 5 against 3 returns 2; equal owners with roomid 1 against 4 return -3. Given the
		/// same instance, it returns 0 at once.
		/// </summary>
		public int CompareTo(ScOwnerChange _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = owner - _o_.owner;
			if (0 != _c_) return _c_;
			_c_ = roomid - _o_.roomid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScOwnerChange();
			}
		}
	}
}
