/*
 * Describes one buff, given by buffid, added to the role roleid. Factory supplies an empty
 * instance, unmarshal fills it, and process forwards it to FightManager.Response. Both ints travel
 * as roleid then buffid, and marshal, unmarshal, Equals and CompareTo all follow that order.
 */
using com.syvanex.io;
namespace com.syvanex.fight
{
	//服务器发送，添加一个buff
    public class ScAddBuff : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245273;
		public int roleid;
		public int buffid;

		public ScAddBuff()
		{
		}

		public ScAddBuff(int _roleid_, int _buffid_)
		{
			this.roleid = _roleid_;
			this.buffid = _buffid_;
		}

		protected override void process()
		{
            FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245273;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.buffid);
			return _os_;
		}

		/// <summary>
		/// Reads in the same order marshal writes; swapping the two lines would put each value in
		/// the other field.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.buffid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScAddBuff)
			{
				ScAddBuff _o_ = (ScAddBuff)_o1_;
				if (this.roleid != _o_.roleid)
				{
					return false;
				}
				if (this.buffid != _o_.buffid)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums the two field hashes, and an int hashes to itself, so roleid 7 with buffid 3 gives
		/// 10. Roleid 3 with buffid 7 also gives 10, yet Equals still tells the two apart.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid.GetHashCode();
			_h_ += this.buffid.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.buffid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares roleid first and falls back to buffid only on a tie; for example, (4,9) against
		/// (4,2) returns 7.
		/// </summary>
		public int CompareTo(ScAddBuff _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.buffid - _o_.buffid;
			if (0 != _c_)
			{
				return _c_;
			}
			return _c_;
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new ScAddBuff();
			}
		}
	}
}
