/*
 * Describes one damaging shot as a position, a direction and a list of TargetDamage entries. It is
 * serialized as the two vectors followed by a counted list. Validation checks both vectors and
 * then every entry, and an empty list passes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.gclient{
	public class ShootDamage : Marshal{

		public Vec3 position ;
		public Vec3 dir ;
		public List<TargetDamage> targets ;
		public ShootDamage()  {
			position = new Vec3();
			dir = new Vec3();
			// The list is created here because unmarshal appends into it and does not create one.
			targets = new List<TargetDamage>();
		}		
		public ShootDamage(Vec3 _position_ ,Vec3 _dir_ ,List<TargetDamage> _targets_)  {
			position = _position_ ;
			dir = _dir_ ;
			targets = _targets_ ;
		}
		
		public bool _validator_()  {
			if (!position._validator_()) return false;
			if (!dir._validator_()) return false;
			foreach (TargetDamage _v_ in targets)  {
				if (!_v_._validator_()) return false;
			}
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.position);
			_os_.marshal(this.dir);
			// The entry count goes first so unmarshal knows how many TargetDamage records follow.
			// With no targets, only the count is written.
			_os_.compact_uint32(targets.Count);
			foreach (TargetDamage _v_ in this.targets)  {
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.position.unmarshal(_os_);
			this.dir.unmarshal(_os_);
			// Reads the count written by compact_uint32, then decodes that many entries, each into
			// a fresh TargetDamage. A count of zero skips the loop.
			int _size_targets_ = _os_.uncompact_uint32();
			for (; _size_targets_ > 0; --_size_targets_) {
				TargetDamage _v_ = new TargetDamage();
				_v_.unmarshal(_os_);
				// Entries are added after any already in targets, so decoding into an instance
				// that already holds entries keeps those entries ahead of the new ones.
				targets.Add(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is ShootDamage)  {
				ShootDamage _o_ = (ShootDamage)_o1_;
				if (!position.Equals(_o_.position))
					return false;
				if (!dir.Equals(_o_.dir))
					return false;
				if (!targets.Equals(_o_.targets))
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.position.GetHashCode();
			_h_ += this.dir.GetHashCode();
			_h_ += targets.GetHashCode();
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.position).Append(",");
			sb.Append(this.dir).Append(",");
			sb.Append(this.targets).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
	
	}
}
