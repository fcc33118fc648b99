/*
 * Announces a player through three parts, written by marshal and read back by unmarshal in this
 * order: a PlayerInfo, a roleid and a PlayerGunPartsInfo from the room namespace. Unmarshal fills
 * the nested objects in place, so the instance must already hold them. The parameterless
 * constructor, which Factory uses, creates both. process then hands the filled message to
 * FightManager.Response.
 */
using System;
using com.syvanex.io;
namespace com.syvanex.fight
{
	//服务器发送，添加一个玩家
    public class ScAddPlayer : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245191;
		public PlayerInfo playerinfo;
		public int roleid;
		public global::com.syvanex.room.PlayerGunPartsInfo playergunparts;

		public ScAddPlayer()
		{
			this.playerinfo = new PlayerInfo();
			this.playergunparts = new global::com.syvanex.room.PlayerGunPartsInfo();
		}

		public ScAddPlayer(PlayerInfo _playerinfo_, int _roleid_, global::com.syvanex.room.PlayerGunPartsInfo _playergunparts_)
		{
			this.playerinfo = _playerinfo_;
			this.roleid = _roleid_;
			this.playergunparts = _playergunparts_;
		}

		protected override void process()
		{
            FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245191;
		}

		/// <summary>
		/// Valid only when both nested objects pass their own _validator_; roleid is not checked.
		/// </summary>
		public bool _validator_()
		{
			if (!this.playerinfo._validator_())
			{
				return false;
			}
			if (!this.playergunparts._validator_())
			{
				return false;
			}
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.playerinfo);
			_os_.marshal(this.roleid);
			_os_.marshal(this.playergunparts);
			return _os_;
		}

		/// <summary>
		/// Each nested object consumes its own bytes from the stream before roleid is read, so the
		/// field order here must match marshal exactly.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.playerinfo.unmarshal(_os_);
			this.roleid = _os_.unmarshal_int();
			this.playergunparts.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScAddPlayer)
			{
				ScAddPlayer _o_ = (ScAddPlayer)_o1_;
				if (!this.playerinfo.Equals(_o_.playerinfo))
				{
					return false;
				}
				if (this.roleid != _o_.roleid)
				{
					return false;
				}
				if (!this.playergunparts.Equals(_o_.playergunparts))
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
			_h_ += this.playerinfo.GetHashCode();
			_h_ += this.roleid.GetHashCode();
			_h_ += this.playergunparts.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// The nested objects print through their own ToString, so their text appears between the
		/// commas.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.playerinfo).Append(",");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.playergunparts).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new ScAddPlayer();
			}
		}
	}
}
