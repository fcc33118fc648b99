/*
 * Describes a dropped prop with a drop id, a timeout, a prop id and a position. When processed, it
 * passes the whole instance to ClientManager.Response. The parameterless constructor creates pos
 * so that unmarshal can read into it in place after the three ints, and the Factory relies on that
 * constructor.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScPropDrop : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441982;

		public int dropid;
		public int timeout;
		public int propid;
		public Vec3 pos;

		public ScPropDrop()
		{
			// unmarshal calls pos.unmarshal on this object rather than creating one, so it must
			// exist first.
			pos = new Vec3();
		}

		public ScPropDrop(int _dropid_, int _timeout_, int _propid_, Vec3 _pos_)
		{
			dropid = _dropid_;
			timeout = _timeout_;
			propid = _propid_;
			pos = _pos_;
		}

		protected override void process()
		{
			ClientManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// Only the position has a validator; the three ints accept any value.
			if (!pos._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(dropid);
			_os_.marshal(timeout);
			_os_.marshal(propid);
			// The three ints are written first, then the Vec3, and unmarshal reads them back in
			// the same order.
			_os_.marshal(pos);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			dropid = _os_.unmarshal_int();
			timeout = _os_.unmarshal_int();
			propid = _os_.unmarshal_int();
			pos.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScPropDrop)
			{
				ScPropDrop _o_ = (ScPropDrop)_o1_;
				if (dropid != _o_.dropid) return false;
				if (timeout != _o_.timeout) return false;
				if (propid != _o_.propid) return false;
				if (!pos.Equals(_o_.pos)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += dropid;
			_h_ += timeout;
			_h_ += propid;
			// The int fields are summed and the Vec3's own hash is added, so two equal positions
			// contribute the same amount.
			_h_ += pos.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(dropid).Append(",");
			_sb_.Append(timeout).Append(",");
			_sb_.Append(propid).Append(",");
			_sb_.Append(pos).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScPropDrop _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = dropid - _o_.dropid;
			if (0 != _c_) return _c_;
			_c_ = timeout - _o_.timeout;
			if (0 != _c_) return _c_;
			_c_ = propid - _o_.propid;
			if (0 != _c_) return _c_;
			// The position is compared only after dropid, timeout and propid are all equal, and
			// its own CompareTo decides the final result.
			_c_ = pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScPropDrop();
			}
		}
	}
}
