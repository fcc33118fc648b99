/*
 * Describes one hitting shot as a position, a direction and a list of TargetHit entries,
 * serialized as the two vectors, then a count and the entries. Equality compares the list entry by
 * entry and hashing adds each entry's hash, so both depend on the list contents.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.gclient{
	public class ShootHit : Marshal{

		public Vec3 position ;
		public Vec3 dir ;
		public List<TargetHit> targets ;
		public ShootHit()  {
			position = new Vec3();
			dir = new Vec3();
			targets = new List<TargetHit>();
		}		
		public ShootHit(Vec3 _position_ ,Vec3 _dir_ ,List<TargetHit> _targets_)  {
			position = _position_ ;
			dir = _dir_ ;
			targets = _targets_ ;
		}
		
		public bool _validator_()  {
			if (!position._validator_()) return false;
			if (!dir._validator_()) return false;
			foreach (TargetHit _v_ in targets)  {
				if (!_v_._validator_()) return false;
			}
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.position);
			_os_.marshal(this.dir);
			// The count precedes the entries so unmarshal can loop exactly that many times. An
			// empty list writes only the count.
			_os_.compact_uint32(targets.Count);
			foreach (TargetHit _v_ in this.targets)  {
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.position.unmarshal(_os_);
			this.dir.unmarshal(_os_);
			// Decodes the count, then builds one TargetHit per count and lets each read its own
			// fields from the stream in marshal's order.
			int _size_targets_ = _os_.uncompact_uint32();
			for (; _size_targets_ > 0; --_size_targets_) {
				TargetHit _v_ = new TargetHit();
				_v_.unmarshal(_os_);
				// New entries go after whatever targets already contains.
				targets.Add(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is ShootHit)  {
				ShootHit _o_ = (ShootHit)_o1_;
				if (!position.Equals(_o_.position))
					return false;
				if (!dir.Equals(_o_.dir))
					return false;
				// targets are compared entry by entry, in order.
				if (!System.Linq.Enumerable.SequenceEqual(targets, _o_.targets))
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.position.GetHashCode();
			_h_ += this.dir.GetHashCode();
			// Summing entry hashes ignores order, so two lists holding the same hits in a
			// different order hash alike, while Equals still tells them apart. Lists equal under
			// Equals always hash the same.
			foreach (TargetHit _v_ in targets) _h_ += _v_.GetHashCode();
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
