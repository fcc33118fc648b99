/*
 * Carries a role id and a drop id and, when processed, calls ClientManager.PickupItem with both
 * values. The call is made only while Level.Instance exists and is not disposed. On the wire
 * roleid precedes dropid, and the Factory returns a zeroed instance that unmarshal fills in that
 * order.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScPickupItem : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441938;

		public int roleid;
		public int dropid;

		public ScPickupItem()
		{
		}

		public ScPickupItem(int _roleid_, int _dropid_)
		{
			roleid = _roleid_;
			dropid = _dropid_;
		}

		protected override void process()
		{
            // Without a live level the pickup is ignored, and process returns having done nothing.
            if (Level.Instance != null && !Level.Instance.disposed) 
            {
                ClientManager.PickupItem(roleid, dropid);
            }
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
			// roleid is written before dropid, and unmarshal must read them back in that order.
			_os_.marshal(roleid);
			_os_.marshal(dropid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			dropid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScPickupItem)
			{
				ScPickupItem _o_ = (ScPickupItem)_o1_;
				if (roleid != _o_.roleid) return false;
				if (dropid != _o_.dropid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash sums both ids, so role 5 with drop 8 hashes to 13, the same as role 8 with
			// drop 5; Equals still separates these.
			_h_ += roleid;
			_h_ += dropid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			// The trailing comma is kept, so role 5 with drop 8 prints as (5,8,).
			_sb_.Append(dropid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScPickupItem _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// roleid decides first; for example, equal roles with drop 7 against 9 gives -2.
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			_c_ = dropid - _o_.dropid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScPickupItem();
			}
		}
	}
}
