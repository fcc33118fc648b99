/*
 * Packs a three-component vector of shorts that serializes as x, y, z and orders lexicographically
 * by those components. The other records nest it for positions, directions and speeds.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.gclient{
	public class Vec3 : Marshal ,IComparable<Vec3>{

		public short x ;
		public short y ;
		public short z ;
		public Vec3()  {
		}		
		public Vec3(short _x_ ,short _y_ ,short _z_)  {
			x = _x_ ;
			y = _y_ ;
			z = _z_ ;
		}
		
		public bool _validator_()  {
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			// Each component is written with the short overload and read back with
			// unmarshal_short, so both sides must keep the same order.
			_os_.marshal(this.x);
			_os_.marshal(this.y);
			_os_.marshal(this.z);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.x = _os_.unmarshal_short();
			this.y = _os_.unmarshal_short();
			this.z = _os_.unmarshal_short();
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is Vec3)  {
				Vec3 _o_ = (Vec3)_o1_;
				if (x != _o_.x)
					return false;
				if (y != _o_.y)
					return false;
				if (z != _o_.z)
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.x;
			_h_ += this.y;
			_h_ += this.z;
			// The sum gives (1,2,3) and (3,2,1) the same hash of 6, while Equals still separates
			// them.
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.x).Append(",");
			sb.Append(this.y).Append(",");
			sb.Append(this.z).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
		
		public int CompareTo(Vec3 _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Short values widen to int before subtracting, so the difference cannot overflow. For
			// example, 32767 minus -32768 gives 65535, a positive result.
			_c_ = x - _o_.x;
			if (0 != _c_) return _c_;
			_c_ = y - _o_.y;
			if (0 != _c_) return _c_;
			_c_ = z - _o_.z;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
