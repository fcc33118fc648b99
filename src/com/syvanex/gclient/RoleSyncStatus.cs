/*
 * Holds a synced motion state as a Vec4 named quat and two Vec3 values, pos and speed, serialized
 * as three nested records in that order. Validation, equality, hashing and ordering each delegate
 * to the three parts in that same order.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.gclient{
	public class RoleSyncStatus : Marshal ,IComparable<RoleSyncStatus>{

		public Vec4 quat ;
		public Vec3 pos ;
		public Vec3 speed ;
		/// <summary>
		/// All three parts are created here because unmarshal fills them in place and never
		/// allocates.
		/// </summary>
		public RoleSyncStatus()  {
			quat = new Vec4();
			pos = new Vec3();
			speed = new Vec3();
		}		
		public RoleSyncStatus(Vec4 _quat_ ,Vec3 _pos_ ,Vec3 _speed_)  {
			quat = _quat_ ;
			pos = _pos_ ;
			speed = _speed_ ;
		}
		
		public bool _validator_()  {
			if (!quat._validator_()) return false;
			if (!pos._validator_()) return false;
			if (!speed._validator_()) return false;
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.quat);
			_os_.marshal(this.pos);
			_os_.marshal(this.speed);
			return _os_;
		}
		
		/// <summary>
		/// Each part reads its own fields from the stream, so this order must mirror marshal
		/// exactly: quat, then pos, then speed.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.quat.unmarshal(_os_);
			this.pos.unmarshal(_os_);
			this.speed.unmarshal(_os_);
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is RoleSyncStatus)  {
				RoleSyncStatus _o_ = (RoleSyncStatus)_o1_;
				if (!quat.Equals(_o_.quat))
					return false;
				if (!pos.Equals(_o_.pos))
					return false;
				if (!speed.Equals(_o_.speed))
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.quat.GetHashCode();
			_h_ += this.pos.GetHashCode();
			_h_ += this.speed.GetHashCode();
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.quat).Append(",");
			sb.Append(this.pos).Append(",");
			sb.Append(this.speed).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
		
		/// <summary>
		/// Orders by quat first, then pos, then speed, and returns the first nonzero result. Two
		/// states with equal quat and pos but speeds (1,0,0) and (2,0,0) give 1 - 2 = -1 from
		/// Vec3.CompareTo.
		/// </summary>
		public int CompareTo(RoleSyncStatus _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = quat.CompareTo(_o_.quat);
			if (0 != _c_) return _c_;
			_c_ = pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			_c_ = speed.CompareTo(_o_.speed);
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
