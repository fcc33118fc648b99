/*
 * Packs four shorts, w, x, y and z, which are serialized and compared in that order.
 * RoleSyncStatus stores one as its quat.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.gclient{
	public class Vec4 : Marshal ,IComparable<Vec4>{

		public short w ;
		public short x ;
		public short y ;
		public short z ;
		public Vec4()  {
		}		
		public Vec4(short _w_ ,short _x_ ,short _y_ ,short _z_)  {
			w = _w_ ;
			x = _x_ ;
			y = _y_ ;
			z = _z_ ;
		}
		
		public bool _validator_()  {
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			// w goes first on the wire, ahead of x, y and z, and unmarshal reads it first too.
			_os_.marshal(this.w);
			_os_.marshal(this.x);
			_os_.marshal(this.y);
			_os_.marshal(this.z);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.w = _os_.unmarshal_short();
			this.x = _os_.unmarshal_short();
			this.y = _os_.unmarshal_short();
			this.z = _os_.unmarshal_short();
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is Vec4)  {
				Vec4 _o_ = (Vec4)_o1_;
				if (w != _o_.w)
					return false;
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
			_h_ += this.w;
			_h_ += this.x;
			_h_ += this.y;
			_h_ += this.z;
			// Summing the four components means (1,0,0,0) and (0,0,0,1) hash alike, both to 1.
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.w).Append(",");
			sb.Append(this.x).Append(",");
			sb.Append(this.y).Append(",");
			sb.Append(this.z).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
		
		/// <summary>
		/// Compares w first and moves on to x, y and z only on ties. The short differences widen to
		/// int and cannot overflow: a w of -32768 against 32767 gives -65535.
		/// </summary>
		public int CompareTo(Vec4 _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = w - _o_.w;
			if (0 != _c_) return _c_;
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
