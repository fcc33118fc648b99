/*
 * Wraps one RankPlayerInfo record as message type 1245225 and passes the decoded message to
 * RankManager.Response. Serialization, validation, equality, hashing and the text form all
 * delegate to that record.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight
{
	public class ScRankAddPlayer : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245225;

		public RankPlayerInfo playerinfo;
		
        public ScRankAddPlayer()
		{
			// unmarshal decodes into this existing record rather than creating a new one, so the
			// record must not be null before decoding.
			playerinfo = new RankPlayerInfo();
		}
		
        public ScRankAddPlayer(RankPlayerInfo _playerinfo_)
		{
			playerinfo = _playerinfo_;
		}
		
		override protected void process()
		{
			RankManager.Response(this);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE; 
		}

		public bool _validator_()
		{
			// The message is valid exactly when the wrapped record's own _validator_ passes.
			if (!playerinfo._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(playerinfo);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			playerinfo.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRankAddPlayer) {
				ScRankAddPlayer _o_ = (ScRankAddPlayer)_o1_;
				if (!playerinfo.Equals(_o_.playerinfo)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += playerinfo.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			// Appends the record's own ToString inside this message's parentheses.
			_sb_.Append(playerinfo).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	
		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScRankAddPlayer();
			}
		}
	}
}
