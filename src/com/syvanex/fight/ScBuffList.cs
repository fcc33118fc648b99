/*
 * Lists the buff ids on one role: roleid, then a count, then that many ints. Factory supplies an
 * instance with an empty list, unmarshal appends each id it reads, and process passes the message
 * to FightManager.Response.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
namespace com.syvanex.fight
{
	//服务器发送，一个角色身上的buff
    public class ScBuffList : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245276;
		public int roleid;
		public List<int> buffs;

		public ScBuffList()
		{
			this.buffs = new List<int>();
		}

		/// <summary>
		/// Keeps the given list itself, so later changes by the caller show up in what marshal
		/// writes.
		/// </summary>
		public ScBuffList(int _roleid_, List<int> _buffs_)
		{
			this.roleid = _roleid_;
			this.buffs = _buffs_;
		}

		protected override void process()
		{
            FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245276;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// The count comes before the entries so the reader knows how many ints to take. An empty
		/// list writes only roleid and a count of zero.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.compact_uint32(this.buffs.Count);
			foreach (int _v_ in this.buffs)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			// Counts down from the count it reads, adding ids in wire order; a count of zero
			// leaves buffs untouched.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
			{
				int _v_ = _os_.unmarshal_int();
				this.buffs.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScBuffList)
			{
				ScBuffList _o_ = (ScBuffList)_o1_;
				if (this.roleid != _o_.roleid)
				{
					return false;
				}
				if (!this.buffs.Equals(_o_.buffs))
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
			_h_ += this.roleid.GetHashCode();
			_h_ += this.buffs.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.buffs).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new ScBuffList();
			}
		}
	}
}
